namespace RenraDex.OexOrders
{
    /// <summary>
    /// Encapsulates data of a single spec version entry.
    /// </summary>
    internal class SpecVersionEntry
    {
        /// <summary>
        /// Both values are set once in the constructor and are never changed after that.
        /// </summary>
        private string m_displaystr;
        private SpecVersionID m_specverid;

        /// <summary>
        /// Specification version string this instance is associated with.
        /// </summary>
        public string DisplayStr
        {
            get
            {
                return m_displaystr;
            }
        }

        /// <summary>
        /// Specification version entry, associated with this instance.
        /// </summary>
        public SpecVersionID SpecVerID
        {
            get
            {
                return m_specverid;
            }
        }

        /// <summary>
        /// Create new instance.
        /// </summary>
        /// <param name="p_displaystr">Specification version string, this instance is associated with.</param>
        /// <param name="p_specverid">Specification version entry, this instance is associated with.</param>
        public SpecVersionEntry(string p_displaystr, SpecVersionID p_specverid)
        {
            m_displaystr = p_displaystr;
            m_specverid = p_specverid;
        }

    }
}

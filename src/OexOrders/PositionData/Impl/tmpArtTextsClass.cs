namespace RenraDex.OexOrders.PositionData.Impl
{
    /// <summary>
    /// temporary container for an ordering position text data 
    /// </summary>
    internal class tmpArtTextsClass : tmpArtTexts_,
                                      tmpArtTexts
    {
        /// <summary>
        /// field for <see cref="tmpArtTexts_.Short_"/> and
        /// <see cref="tmpArtTexts.Short"/>
        /// </summary>
        private tmpArtTextEntry_ m_short;
        /// <summary>
        /// field for <see cref="tmpArtTexts_.Long_"/> and
        /// <see cref="tmpArtTexts.Long"/>
        /// </summary>
        private tmpArtTextEntry_ m_long;
        /// <summary>
        /// field for <see cref="tmpArtTexts_.Add_"/> and
        /// <see cref="tmpArtTexts.Add"/>
        /// </summary>
        private tmpArtTextEntry_ m_add;
        /// <summary>
        /// field for <see cref="tmpArtTexts_.Special_"/> and
        /// <see cref="tmpArtTexts.Special"/>
        /// </summary>
        private tmpArtTextEntry_ m_special;
        /// <summary>
        /// initializing constructor for a new but empty instance
        /// </summary>
        private tmpArtTextsClass()
        {
            // All four entries exist before Clear runs, which resets them to their empty state.
            m_short = tmpArtTextEntryClass.CreateNewInstance();
            m_long = tmpArtTextEntryClass.CreateNewInstance();
            m_add = tmpArtTextEntryClass.CreateNewInstance();
            m_special = tmpArtTextEntryClass.CreateNewInstance();
            Clear();
        }
        /// <summary>
        /// initializing constructor for a copy
        /// </summary>
        /// <remarks>
        /// Any object references in <em>p_arttexts</em> will be re-assembled to equalisable
        /// copies within the new instance; with that exception all
        /// data will be simply assigned.
        /// </remarks>
        /// <param name="p_arttexts">the source article text instance</param>
        private tmpArtTextsClass(tmpArtTexts p_arttexts)
        {
            // The copy constructor creates independent entries from the source and does not call
            // Clear; a null source throws NullReferenceException here, not ArgumentNullException.
            m_short = tmpArtTextEntryClass.CreateNewInstance(p_arttexts.Short);
            m_long = tmpArtTextEntryClass.CreateNewInstance(p_arttexts.Long);
            m_add = tmpArtTextEntryClass.CreateNewInstance(p_arttexts.Add);
            m_special = tmpArtTextEntryClass.CreateNewInstance(p_arttexts.Special);
        }
        /// <summary>
        /// factory method for a new instance
        /// </summary>
        /// <returns>an article text instance</returns>
        public static tmpArtTexts_ CreateNewInstance()
        {
            return new tmpArtTextsClass();
        }
        /// <summary>
        /// factory method for a copy of another instance
        /// </summary>
        /// <param name="p_atxts">the source article text instance</param>
        /// <returns>an article text instance</returns>
        public static tmpArtTexts_ CreateNewInstance(tmpArtTexts p_atxts)
        {
            return new tmpArtTextsClass(p_atxts);
        }
        #region interface implementation (tmpArtTexts_)
        /// <summary>
        /// Clears the entries in place; the entry objects stay the same, so references held by
        /// callers remain valid.
        /// </summary>
        public void Clear()
        {
            m_short.Clear();
            m_long.Clear();
            m_add.Clear();
            m_special.Clear();
        }
        public tmpArtTextEntry_ Short_
        {
            get { return m_short; }
        }
        public tmpArtTextEntry_ Long_
        {
            get { return m_long; }
        }
        public tmpArtTextEntry_ Add_
        {
            get { return m_add; }
        }
        public tmpArtTextEntry_ Special_
        {
            get { return m_special; }
        }
        #endregion
        #region public interface (tmpArtTexts)
        public tmpArtTextEntry Short
        {
            get { return m_short; }
        }
        public tmpArtTextEntry Long
        {
            get { return m_long; }
        }
        public tmpArtTextEntry Add
        {
            get { return m_add; }
        }
        public tmpArtTextEntry Special
        {
            get { return m_special; }
        }
        #endregion
    }

}

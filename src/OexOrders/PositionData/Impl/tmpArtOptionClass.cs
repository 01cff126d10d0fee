using System;
using NLog;
using RenraDex.Logging;

namespace RenraDex.OexOrders.PositionData.Impl
{
    /// <summary>
    /// temporary container for an article option
    /// </summary>
    internal class tmpArtOptionClass : tmpArtOption_,
                                       tmpArtOption
    {
        /// <summary>
        /// field for <see cref="tmpArtOption_.Class"/>
        /// </summary>
        private string m_class;
        /// <summary>
        /// field for <see cref="tmpArtOption_.ClassText"/>
        /// </summary>
        private string m_classtext;
        /// <summary>
        /// field for <see cref="tmpArtOption_.Id"/>
        /// </summary>
        private string m_id;
        /// <summary>
        /// field for <see cref="tmpArtOption_.IdText"/>
        /// </summary>
        private string m_idtext;
        /// <summary>
        /// field for <see cref="tmpArtOption_.Value"/>
        /// </summary>
        private string m_value;
        /// <summary>
        /// field for <see cref="tmpArtOption_.ValueText"/>
        /// </summary>
        private string m_valuetext;
        /// <summary>
        /// field for <see cref="tmpArtOption_.Visible"/>
        /// </summary>
        private bool m_visible;
        /// <summary>
        /// initializing constructor for a new but empty instance
        /// </summary>
        /// <param name="p_class">an option <em>Class</em></param>
        /// <param name="p_id">an option <em>Id</em></param>
        /// <exception cref="System.ArgumentNullException">if p_id is null or empty</exception>
        private tmpArtOptionClass(string p_class, string p_id)
        {
            // Only the Id is mandatory; an empty or null Class is accepted and stored as the empty
            // string, so two options may share an empty Class and differ only by Id.
            if (string.IsNullOrEmpty(p_id))
                throw new ArgumentNullException("p_id");
            // Every string field is normalised to non-null here, so the getters and Equals never
            // meet null even before any setter runs.
            m_class = iAdjust(p_class);
            m_classtext = string.Empty;
            m_id = iAdjust(p_id);
            m_idtext = string.Empty;
            m_value = string.Empty;
            m_valuetext = string.Empty;
            m_visible = false;
        }
        /// <summary>
        /// initializing constructor for a copy
        /// </summary>
        /// <remarks>
        /// Any object references in <em>p_artopt</em> will be re-assembled to equalisable
        /// copies within the new instance; with that exception all
        /// data will be simply assigned.
        /// </remarks>
        /// <param name="p_artopt">the source article option</param>
        /// <exception cref="System.ArgumentNullException">if <em>p_artopt</em> is null</exception>
        private tmpArtOptionClass(tmpArtOption p_artopt)
        {
            if (p_artopt == null)
                throw new ArgumentNullException("p_artopt");
            // The copy re-applies iAdjust only to Class and Id, the two fields that define
            // equality, so the copy always equals its source under Equals.
            m_class = iAdjust(p_artopt.Class);
            // The text and value fields are copied as the source getters return them, which on
            // this class are already non-null.
            m_classtext = p_artopt.ClassText;
            m_id = iAdjust(p_artopt.Id);
            m_idtext = p_artopt.IdText;
            m_value = p_artopt.Value;
            m_valuetext = p_artopt.ValueText;
            m_visible = p_artopt.Visible;
        }
        /// <summary>
        /// factory method for a new instance
        /// </summary>
        /// <param name="p_class">an option <em>Class</em></param>
        /// <param name="p_id">an option <em>Id</em></param>
        /// <returns>an article option instance</returns>
        public static tmpArtOption_ CreateNewInstance(string p_class, string p_id)
        {
            return new tmpArtOptionClass(p_class, p_id);
        }
        /// <summary>
        /// factory method for a copy of another instance
        /// </summary>
        /// <param name="p_artopt">the source article option</param>
        /// <returns>an article option instance</returns>
        /// <exception cref="System.ArgumentNullException">if <em>p_artopt</em> is null</exception>
        public static tmpArtOption_ CreateNewInstance(tmpArtOption p_artopt)
        {
            return new tmpArtOptionClass(p_artopt);
        }

        /// <summary>
        /// Produces "Class.Id=Value (visible)" or "(hidden)", with "&lt;EMPTY&gt;" for each empty
        /// part, e.g. an option with only Id "COL" prints "&lt;EMPTY&gt;.COL=&lt;EMPTY&gt;
        /// (hidden)".
        /// </summary>
        public override string ToString()
        {
            string s;
            s = iAdjust(m_class);
            s = (string.IsNullOrEmpty(s)) ? "<EMPTY>" : s;
            string repr = string.Concat(s, ".");
            s = iAdjust(m_id);
            s = (string.IsNullOrEmpty(s)) ? "<EMPTY>" : s;
            repr = string.Concat(repr, s, "=");
            s = iAdjust(m_value);
            s = (string.IsNullOrEmpty(s)) ? "<EMPTY>" : s;
            repr = string.Concat(repr, s, " ");
            s = (m_visible) ? "(visible)" : "(hidden)";
            return string.Concat(repr, s);
        }

        /// <summary>
        /// Equality uses only Class and Id, so two options with different Value or Visible compare
        /// equal; any list or set of options keyed on Equals keeps one entry per Class/Id pair.
        /// </summary>
        public override bool Equals(object p_obj)
        {
            tmpArtOption artopt;
            bool rb = false;
            artopt = p_obj as tmpArtOption;
            // Any tmpArtOption implementation can compare equal, not only this class, because the
            // check goes through the interface.
            if (artopt != null)
                rb = (Class == artopt.Class) && (Id == artopt.Id);
            return rb;
        }

        public override int GetHashCode()
        {
            // The hash uses the same two members as Equals so equal options land in the same
            // bucket; both getters return non-null, so this cannot throw.
            return Class.GetHashCode() ^ Id.GetHashCode();
        }
        #region tmpArtOption_
        public bool Visible_
        {
            set { m_visible = value; }
        }
        public string ClassText_
        {
            // The setters normalise null to the empty string, keeping the non-null rule that the
            // getters also enforce.
            set { m_classtext = iAdjust(value); }
        }
        public string IdText_
        {
            set { m_idtext = iAdjust(value); }
        }
        public string Value_
        {
            set { m_value = iAdjust(value); }
        }
        public string ValueText_
        {
            set { m_valuetext = iAdjust(value); }
        }
        #endregion
        #region tmpArtOption
        /// <summary>
        /// indicates whether an option is shown in print/ online
        /// </summary>
        /// <value>
        /// true, if the option is <em>shown</em>, else false
        /// </value>
        public bool Visible
        {
            get { return m_visible; }
        }
        /// <summary>
        /// the <em>Class</em>
        /// </summary>
        /// <remarks>
        /// If unknown, the empty string will be returned.
        /// </remarks>
        public string Class
        {
            get { return iAdjust(m_class); }
        }
        /// <summary>
        /// the <em>Class</em> <em>uhi:name</em> text (localized)
        /// </summary>
        /// <remarks>
        /// If unknown, the empty string will be returned.
        /// </remarks>
        public string ClassText
        {
            get { return iAdjust(m_classtext); }
        }
        /// <summary>
        /// the <em>Id</em>
        /// </summary>
        /// <remarks>
        /// If unknown, the empty string will be returned.
        /// </remarks>
        public string Id
        {
            get { return iAdjust(m_id); }
        }
        /// <summary>
        /// the <em>Id</em> <em>uhi:name</em> text (localized)
        /// </summary>
        /// <remarks>
        /// If unknown, the empty string will be returned.
        /// </remarks>
        public string IdText
        {
            get { return iAdjust(m_idtext); }
        }
        /// <summary>
        /// the <em>Value</em>
        /// </summary>
        /// <remarks>
        /// If unknown, the empty string will be returned.
        /// </remarks>
        public string Value
        {
            get { return iAdjust(m_value); }
        }
        /// <summary>
        /// the <em>Value</em> <em>uhi:name</em> text (localized)
        /// </summary>
        /// <remarks>
        /// If unknown, the empty string will be returned.
        /// </remarks>
        public string ValueText
        {
            get { return iAdjust(m_valuetext); }
        }
        #endregion
        #region internal helpers
        /// <summary>
        /// internal helper method for string adjustment
        /// </summary>
        /// <param name="p_str">an unadjusted string</param>
        /// <returns>an adjusted string (does not return null)</returns>
        /// <remarks>
        /// null values will be converted to empty strings.
        /// </remarks>
        private string iAdjust(string p_str)
        {
            return (p_str != null) ? p_str : string.Empty;
        }
        #endregion
    }

}

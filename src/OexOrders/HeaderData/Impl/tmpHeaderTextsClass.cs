using System.Collections.Generic;

namespace RenraDex.OexOrders.HeaderData.Impl
{
    /// <summary>
    /// container for temporary order header project text data
    /// </summary>
    internal class tmpHeaderTextsClass : tmpHeaderTexts_,
                                         tmpHeaderTexts
    {
        #region private field declarations
        private List<string> m_txt_common;
        #endregion

        /// <summary>
        /// Initializing constructor for a new but empty instance.
        /// </summary>
        private tmpHeaderTextsClass()
        {
            m_txt_common = new List<string>();
            // The list is empty just after creation anyway; ClearAll is called for the same reset
            // path.
            ClearAll();
        }
        /// <summary>
        /// Factory method for a new but empty instance.
        /// </summary>
        /// <returns>a container for project texts</returns>
        public static tmpHeaderTexts_ CreateNewInstance()
        {
            return new tmpHeaderTextsClass();
        }
        /// <summary>
        /// Clears all contents on invocation.
        /// </summary>
        public void ClearAll()
        {
            m_txt_common.Clear();
        }
        #region implementation of tmpHeaderTexts_
        /// <summary>
        /// Read-only internal property: <em>HeaderText</em>
        /// </summary>
        /// <value>a list of strings containing order header level text contents</value>
        public List<string> CommonHeaderText_
        {
            // The internal property hands out the live list, which is how texts are added.
            get { return m_txt_common; }
        }
        #endregion
        #region implementation of tmpHeaderTexts
        /// <summary>
        /// Read-only public property: <em>HeaderText</em>
        /// </summary>
        /// <value>an array of strings containing order header level text contents</value>
        public string[] CommonHeaderText
        {
            // The public view is a copy, so changing the array leaves the stored texts as they
            // are.
            get { return m_txt_common.ToArray(); }
        }
        #endregion
    }
}

using NLog;
using RenraDex.OexOrders.Pricing;
using RenraDex.OexOrders.Pricing.Impl;
using RenraDex.Logging;


namespace RenraDex.OexOrders.HeaderData.Impl
{
    /// <summary>
    /// Holds the order header data: language, currency, project number, texts and price totals; the
    /// pricing and text containers are created once and never replaced.
    /// </summary>
    internal class tmpHeaderDataClass : tmpHeaderData_,
                                        tmpHeaderData
    {
        #region private static fields
        private static readonly Logger m_log;
        #endregion
        #region static constructor (to init log)
        static tmpHeaderDataClass()
        {
            // One logger per class, created once when the type is first used.
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }
        #endregion
        #region private fields
        private readonly tmpHeaderPricing_ m_pricing;
        private readonly tmpHeaderTexts_ m_texts;
        private string m_prjlang;
        private string m_prjcurrency;
        private string m_prjno;
        #endregion
        /// <summary>
        /// initializing constructor for a new but empty instance
        /// </summary>
        public tmpHeaderDataClass()
        {
            m_log.Trace("Enter.");
            // Pricing and texts are never null; language, currency and number start as null and
            // stay null until set.
            m_pricing = tmpHeaderPricingClass.CreateNewInstance();
            m_texts = tmpHeaderTextsClass.CreateNewInstance();
            m_prjlang = null;
            m_prjcurrency = null;
            m_prjno = null;
            m_log.Trace("Leave.");
        }
        /// <summary>
        /// factory method for a new instance
        /// </summary>
        /// <returns>a header data instance</returns>
        public static tmpHeaderData_ CreateNewInstance()
        {
            m_log.Trace("Enter.");
            tmpHeaderDataClass rv = new tmpHeaderDataClass();
            m_log.Trace("Leave.");
            return rv;
        }
        /// <summary>
        /// read-only internal property: <em>ProjPricing</em>
        /// </summary>
        /// <value>a tmpHeaderPricing_ instance</value>
        public tmpHeaderPricing_ ProjPricing_
        {
            get { return m_pricing; }
        }
        /// <summary>
        /// read-only internal property: <em>ProjTexts</em>
        /// </summary>
        /// <value>a tmpHeaderTexts_ instance</value>
        public tmpHeaderTexts_ ProjTexts_
        {
            get { return m_texts; }
        }
        /// <summary>
        /// write-only internal property: <em>ProjLanguage</em>
        /// </summary>
        public string ProjLanguage_
        {
            // Values are stored as given, without normalising null; the getters may return null or
            // empty.
            set { m_prjlang = value; }
        }
        /// <summary>
        /// write-only internal property: <em>ProjCurrency</em>
        /// </summary>
        public string ProjCurrency_
        {
            set { m_prjcurrency = value; }
        }
        /// <summary>
        /// write-only internal property: <em>ProjNumber</em>
        /// </summary>
        public string ProjNumber_
        {
            set { m_prjno = value; }
        }
        /// <summary>
        /// read-only public property: <em>ProjPricing</em>
        /// </summary>
        /// <value>a tmpHeaderPricing instance</value>
        public tmpHeaderPricing ProjPricing
        {
            get { return m_pricing; }
        }
        /// <summary>
        /// read-only public property: <em>ProjTexts</em>
        /// </summary>
        /// <value>a tmpHeaderTexts instance</value>
        public tmpHeaderTexts ProjTexts
        {
            get { return m_texts; }
        }
        /// <summary>
        /// read-only public property: <em>ProjLanguage</em>
        /// </summary>
        /// <value>the project language value of the order header data</value>
        /// <remarks>May be null or empty if not specified.</remarks>
        public string ProjLanguage
        {
            get { return m_prjlang; }
        }
        /// <summary>
        /// read-only public property: <em>ProjCurrency</em>
        /// </summary>
        /// <value>the currency value of the order header data</value>
        /// <remarks>May be null or empty if not specified.</remarks>
        public string ProjCurrency
        {
            get { return m_prjcurrency; }
        }
        /// <summary>
        /// read-only public property: <em>ProjNumber</em>
        /// </summary>
        /// <value>the project number value of the order header data</value>
        /// <remarks>May be null or empty if not specified.</remarks>
        public string ProjNumber
        {
            get { return m_prjno; }
        }
    }
}

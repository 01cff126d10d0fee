using System.Globalization;
using System.Xml;

namespace RenraDex.OexOrders.Export.v2_1_0_plus
{
    using NLog;
    using RenraDex.Logging;

    /// <summary>
    /// 
    /// DESC: This class is used to create the one item of the order (position).
    ///       There will be depending on the Item-type different item-objects.
    /// 
    /// </summary>
    internal abstract class docItem
    {
        #region Fields

        protected const string c_CLASSNAME = "docItem";

        /// <summary>
        /// declaration and forward initialization of the class logger.
        /// </summary>
        protected static readonly Logger m_log;
        //
        // Logger Module internal object references.
        //
        protected readonly OexProperties m_oexprops;
        protected readonly XmlDocument m_xmldoc;

        //
        // Common item data.
        //
        /// <summary>
        /// attribute aReferenceNo (ordes.xsd - parent position index)
        /// </summary>
        protected uint m_parentno;

        /// <summary>
        /// attribute aPosNo (ordes.xsd - item position index)
        /// </summary>
        protected uint m_itemno;
        #endregion Fields

        #region Constructor

        //
        // Initialize our logger.
        //
        static docItem()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        public docItem(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            m_log.Trace("Enter.");
            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;
            m_parentno = 0;
            m_itemno = 0;
            m_log.Trace("Leave.");
        }
        #endregion Constructor


        #region Instance methods

        /// <summary>
        /// Item number comes first and parent number second, the opposite order from the fields.
        /// </summary>
        protected void xSetItemNumbers(uint p_itemno, uint p_parentno) { m_parentno = p_parentno; m_itemno = p_itemno; }
        public abstract XmlElement GetXmlRepresentation();

        protected string xFormatAs_PosNo(uint p_number)
        {
            // Position numbers are padded to six digits, so 42 becomes "000042".
            return p_number.ToString("000000");
        }

        /// <summary>
        /// This routine always returns string with '.' as decimal separator.
        /// </summary>
        protected string xQuantityToString(double p_value)
        {
            // We need '.' as decimal separator; regional settings of type "," will be ignored;
            return p_value.ToString("###########0.000", System.Globalization.NumberFormatInfo.InvariantInfo);
        }

        #endregion Instance methods
    }
}

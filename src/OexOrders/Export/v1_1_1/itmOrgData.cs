/*
 * Builds one itmOrgData element holding an organisational data type code and its value for an
 * order item. The nested enum selects the code, which iTranslateTypeToMnemonic maps one-to-one to
 * a string spelled like the member name. The value string is written as given.
 */
using System;
using System.Xml;
using NLog;
using RenraDex.Logging;
using RenraDex.OexOrders.Export.v1_1_1;
using RenraDex.Properties;

namespace RenraDex.OexOrders.Export.v1_1_1
{
    /// <summary>
    /// Handling of all references called "itmOrgData" described by OEX.
    /// </summary>
    internal class itmOrgData
    {
        #region "Type Definitions"
        internal enum Type
        {
            ITM     = 0
        ,   CNF
        ,   POS
        ,   LOC
        ,   DIV
        }
        #endregion

        #region "Internal Constants"
        private const string c_CLASSNAME = "itmOrgData";
        #endregion

        #region "Internal Class Variables"
        private static readonly Logger m_log;

        /// <summary>
        /// Only the document is needed; this builder reads no export properties.
        /// </summary>
        private readonly XmlDocument m_xmldoc;

        #endregion
        #region "Construtor"
        static itmOrgData()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        public itmOrgData(XmlDocument p_xmldoc)
        {
            m_log.Trace("Enter.");

            m_xmldoc    = p_xmldoc;

            m_log.Trace("Leave.");
        }
        #endregion


        #region "Main function"
        /// <summary>
        /// No empty check is made here: p_valuestr, even null or empty, goes to the element as is,
        /// and no warning is logged.
        /// </summary>
        public XmlElement GetXmlRepresentation(Type p_odtype, string p_valuestr)
        {
            m_log.Trace("Enter.");
            
            XmlElement  xml;

            string typestr              = this.iTranslateTypeToMnemonic(p_odtype);

            XmlElement xmlparent        = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
            
            xml                         = Helper.CreateNewXmlElement(m_xmldoc, "vOrgDataType", typestr);
            xmlparent.AppendChild(xml);

            xml                         = Helper.CreateNewXmlElement(m_xmldoc, "vOrgDataValue", p_valuestr);
            xmlparent.AppendChild(xml);

            return xmlparent;
        }
        #endregion
        
        #region "Internal Functions"
        /// <summary>
        /// The strings are spelled out rather than taken from ToString, so renaming an enum member
        /// would not change the exported code. An out-of-range value such as (Type)7 throws
        /// ArgumentException.
        /// </summary>
        private string iTranslateTypeToMnemonic(Type p_type)
        {
            string ret_str;
            switch (p_type)
            {
            case itmOrgData.Type.ITM:
                ret_str     = "ITM";
                break;

            case itmOrgData.Type.CNF:
                ret_str     = "CNF";
                break;

            case itmOrgData.Type.POS:
                ret_str     = "POS";
                break;

            case itmOrgData.Type.LOC:
                ret_str     = "LOC";
                break;

            case itmOrgData.Type.DIV:
                ret_str     = "DIV";
                break;

            default:
                throw new ArgumentException(string.Format(Resources.Generic_ExMsgUnknownEnumValue, p_type.ToString()), "p_type");
            }

            return ret_str;
        }
        #endregion
    }
}

using System;
using System.Xml;

using RenraDex.Logging;

using StrTxt = RenraDex.Properties.Resources; // abbreviation for ressource text

namespace RenraDex.OexOrders.Export.v1_1_1
{
  /// <summary>
  /// Builds one organizational data entry from a PJN or CON mnemonic and its value.
  /// </summary>
  internal class hdrOrgData
  {
  #region fields

    static private readonly NLog.Logger m_log;

    private OexProperties m_oexprops;
    private XmlDocument m_xmldoc;

  #endregion // fields


  #region private constants

    private const String c_CLASSNAME = "hdrOrgData";

  #endregion // private constants


  #region public enums

    // Type: OrganizationalDataType (could only use values in the list)
    //  Number of Types: 2
    //  Standard list of OEX types: OEX_TABLE03_DE
    internal enum Type : int {
      /// <summary>
      /// A new member must be added to iTranslateTypeToMnemonic, or it throws ArgumentException.
      /// </summary>
      PJN_ProjectNumber = 0
      , CON_ConditionNumber = 1
    }

  #endregion // public enums


  #region constructor and destructor

    static hdrOrgData()
      {
        m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
      }


    public hdrOrgData(XmlDocument p_xmldoc, OexProperties p_oexprops)
      {
        m_log.Trace("Enter.");

        m_xmldoc = p_xmldoc;
        m_oexprops = p_oexprops;

        m_log.Trace("Leave.");
      }

  #endregion // constructor and destructor


  #region public methods

    // p_type: Valid type values are: PJN, CON
    // p_orgvalue: value associated with mnemonic, should not be null
    public XmlElement GetXmlRepresentation(Type p_type, String p_orgvalue)
      {
        m_log.Trace("Enter.");

        XmlElement retelem, subelem;

        // need to change input values to OEX valid type stipulation
        String typestr  = iTranslateTypeToMnemonic(p_type);

        //----------------------------------------
        retelem = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);

        subelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrgDataType", typestr);
        retelem.AppendChild(subelem);

        String value = p_orgvalue;
        // An empty value still produces the element, with empty content. The warning goes both to
        // the document log and to NLog.
        if (String.IsNullOrEmpty(value))
          {
            value = null; // force empty element.

            // OEX defines orgdata value field as required. However, some auto loader
            // sometimes generate empty project numbers. Output warning instead of
            // throwing exception.
            String log = String.Format("Element vOrgDataValue is mandatory but empty.");
            log = Helper.EncapsulateClassName(c_CLASSNAME) + " " + log;
            m_oexprops.ExportContext.OexDocLog.WarnMsg(log);
            m_log.Warn(log);
          }
        subelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrgDataValue", value);
        retelem.AppendChild(subelem);

        m_log.Trace("Leave.");
        return retelem;
      }

  #endregion // public methods


  #region private methods

    private String iTranslateTypeToMnemonic(Type p_type)
      {
        String retval;

        switch (p_type)
          {
          case Type.PJN_ProjectNumber   : retval = "PJN"; break;
          case Type.CON_ConditionNumber : retval = "CON"; break;
          default: throw new ArgumentException(String.Format (StrTxt.Generic_ExMsgUnknownEnumValue, p_type.ToString()), "p_type");
          }

        return retval;
      }

  #endregion // private methods
  }
}

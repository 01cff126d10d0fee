/*
 * Builds the top-level oexFile element with a fixed aDocumentCount of 1. It adds a vDocumentType
 * element created with "ORDERS", whose aMajor, aMinor and aBuild attributes come from the spec
 * version in the registry settings, and then the single oexDocument element.
 */
using System;

using System.Xml;
using System.Xml.Schema;

using NLog;
using RenraDex.Logging;


namespace RenraDex.OexOrders.Export.v2_1_0_plus
{
  internal class oexFile
  {
    private const String c_CLASSNAME = "oexFile";
    #region LOGGER
    private static readonly Logger m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
    #endregion

    private OexProperties m_oexprops;
    private XmlDocument m_xmldoc;
    
    public oexFile(XmlDocument p_xmldoc, OexProperties p_oexprops)
    {
      m_log.Trace("Enter.");
      m_xmldoc = p_xmldoc;
      m_oexprops = p_oexprops;
      m_log.Trace("Leave.");
    }

    public XmlElement GetXmlRepresentation()
    {
      m_log.Trace("Enter.");
      XmlElement l_xml_file;
      l_xml_file = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
      l_xml_file.SetAttribute("aDocumentCount", "1");

      OexOrdersSpecVersion l_version = m_oexprops.RegSettings.SpecVersion;

      XmlElement l_xml_doctype = Helper.CreateNewXmlElement(m_xmldoc, "vDocumentType", "ORDERS");
      l_xml_doctype.SetAttribute("aMajor", l_version.Major.ToString());
      l_xml_doctype.SetAttribute("aMinor", l_version.Minor.ToString());
      l_xml_doctype.SetAttribute("aBuild", l_version.Build.ToString());
      l_xml_file.AppendChild(l_xml_doctype);

      // Created on each call, so every call builds a fresh document subtree from the current
      // export context.
      oexDocument l_oexdoc = new oexDocument(m_xmldoc, m_oexprops);
      l_xml_doctype = l_oexdoc.GetXmlRepresentation();
      l_xml_file.AppendChild(l_xml_doctype);

      m_log.Trace("Leave.");
      return l_xml_file;
    }

  }
}

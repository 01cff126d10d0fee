/*
 * Builds the header element of an order export document. GetXmlRepresentation reads dealer,
 * vendor, delivery, address, text, reference and pricing data from the OexProperties given to the
 * constructor. It appends child elements to one header element in the order they appear in the
 * method, and that order is the output order. Simple fields are created directly through
 * Helper.CreateNewXmlElement. Composite parts go to hdrDateTime, hdrOrgData, hdrAddress, hdrText,
 * hdrReference and hdrPricing, which all share the same XmlDocument. Empty or overlong values are
 * reported as warnings in the export context's document log, and the element is written empty or
 * clipped.
 */
using System;
using System.Xml;
using System.Collections.Generic;

using RenraDex.Logging;
using RenraDex.OexOrders.ProjectData;
using RenraDex.OexOrders.Config;

namespace RenraDex.OexOrders.Export.v1_1_1
{
  /// <summary>
  /// Holds only the document and properties captured at construction, so each GetXmlRepresentation
  /// call builds a new header element from the current property values.
  /// </summary>
  internal class docHeader
  {
  #region fields

    /// <summary>
    /// One logger per class, set once by the static constructor and used here only for Enter/Leave
    /// tracing.
    /// </summary>
    static private readonly NLog.Logger m_log;

    /// <summary>
    /// Read from m_oexprops.ExportContext in the constructor and supplies vendor data, the document
    /// log, the start time and the project pricing flag.
    /// </summary>
    private readonly OexExportContext   m_context;
    private readonly OexProperties      m_oexprops;
    /// <summary>
    /// Owns every element created here; each sub-builder gets this same instance so that their
    /// elements can be appended into this header.
    /// </summary>
    private readonly XmlDocument        m_xmldoc;

  #endregion // fields


  #region private constants

    /// <summary>
    /// Serves both as the tag name of the header element and as the class label prefixed to warning
    /// messages.
    /// </summary>
    private const String  c_CLASSNAME   = "docHeader";

  #endregion // private constants


  #region constructor and destructor

    static docHeader()
      {
        m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
      }


    public docHeader(XmlDocument p_xmldoc, OexProperties p_oexprops)
      {
        m_log.Trace("Enter.");

        m_xmldoc    = p_xmldoc;
        m_oexprops  = p_oexprops;
        // m_oexprops is dereferenced here, so a null p_oexprops throws NullReferenceException at
        // construction rather than later during export.
        m_context   = m_oexprops.ExportContext;

        m_log.Trace("Leave.");
      }

  #endregion // constructor and destructor


  #region public methods

    public XmlElement GetXmlRepresentation()
      {
        m_log.Trace("Enter.");

        // Root element that every following block appends to; its tag name comes from c_CLASSNAME.
        XmlElement        header      = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
        XmlElement        xmlelem     = null;
        hdrOrgData        hdrorgdata;
        hdrOrgData.Type   hdrtype;
        hdrDateTime       hdrdatetime;
        hdrAddress        hdraddress;
        hdrReference      hdrrefer;
        hdrReference.Type hdrreftype;
        HeaderPricingConfig pricingCfg;

        tmpAddresses      xaddresses;
        tmpDateEntry      xdate;
        String            name, value, desc, log;
        // Reset before each length-limited field, because the limit differs per element (35 for
        // the order number, 13 for ILNs).
        Int32             maxlen;


        // vOrderNumber
        maxlen = 35;
        name  = "vOrderNumber";
        value = m_oexprops.ExtProjData.General.Dealer.OrderNumber;
        // An empty order number still produces the element, with null content, plus an "element
        // empty" warning; the export is not stopped.
        if (String.IsNullOrEmpty(value))
          {
            value = null;                       // type might be restricted
            log = RenraDex.Properties.Resources.Generic_WarnMsgElementEmpty;
            log = String.Format(log, name);
            log = Helper.EncapsulateClassName(c_CLASSNAME) + " " + log;
            m_context.OexDocLog.WarnMsg(log);
          }
        else if (value.Length > maxlen)
          {
            // Example: a 40-character order number keeps its first 35 characters, and the warning
            // is formatted with "vOrderNumber" and 35.
            value = value.Substring(0, maxlen);
            log = RenraDex.Properties.Resources.Generic_WarnMsgElementClipped;
            log = String.Format(log, name, maxlen);
            log = Helper.EncapsulateClassName(c_CLASSNAME) + " " + log;
            m_context.OexDocLog.WarnMsg(log);
          }
        xmlelem = Helper.CreateNewXmlElement(m_xmldoc, name, value);
        header.AppendChild(xmlelem);


        // vClientNumber
        name  = "vClientNumber";
        // The client number has no length limit here; if empty, it is handled like the order
        // number and still written as an element.
        value = m_context.VendorData.ClientNumber;
        if (String.IsNullOrEmpty(value))
          {
            value = null;                       // type might be restricted
            log = RenraDex.Properties.Resources.Generic_WarnMsgElementEmpty;
            log = String.Format(log, name);
            log = Helper.EncapsulateClassName(c_CLASSNAME) + " " + log;
            m_context.OexDocLog.WarnMsg(log);
          }
        xmlelem = Helper.CreateNewXmlElement(m_xmldoc, name, value);
        header.AppendChild(xmlelem);


        // vClientILN
        maxlen = 13;
        name  = "vClientILN";
        value = m_oexprops.ExtProjData.General.Dealer.ILN;
        // Unlike the order and client numbers, an empty ILN omits vClientILN entirely and logs
        // nothing; only values over 13 characters are clipped with a warning.
        if (!String.IsNullOrEmpty(value))
          {
            if (value.Length > maxlen)
              {
                value = value.Substring(0, maxlen);
                log = RenraDex.Properties.Resources.Generic_WarnMsgElementClipped;
                log = String.Format(log, name, maxlen);
                log = Helper.EncapsulateClassName(c_CLASSNAME) + " " + log;
                m_context.OexDocLog.WarnMsg(log);
              }
            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, name, value);
            header.AppendChild(xmlelem);
          }


        // vVendorNumber
        name  = "vVendorNumber";
        value = m_context.VendorData.VendorNumber;
        if (String.IsNullOrEmpty(value))
          {
            value = null;                       // type might be restricted
            log = RenraDex.Properties.Resources.Generic_WarnMsgElementEmpty;
            log = String.Format(log, name);
            log = Helper.EncapsulateClassName(c_CLASSNAME) + " " + log;
            m_context.OexDocLog.WarnMsg(log);
          }
        xmlelem = Helper.CreateNewXmlElement(m_xmldoc, name, value);
        header.AppendChild(xmlelem);


        // vVendorILN
        maxlen = 13;
        name  = "vVendorILN";
        // The vendor ILN follows the same omit-if-empty and clip-to-13 rule as the client ILN.
        value = m_context.VendorData.ILN;
        if (!String.IsNullOrEmpty(value))
          {
            if (value.Length > maxlen)
              {
                value = value.Substring(0, maxlen);
                log = RenraDex.Properties.Resources.Generic_WarnMsgElementClipped;
                log = String.Format(log, name, maxlen);
                log = Helper.EncapsulateClassName(c_CLASSNAME) + " " + log;
                m_context.OexDocLog.WarnMsg(log);
              }
            xmlelem = Helper.CreateNewXmlElement(m_xmldoc, name, value);
            header.AppendChild(xmlelem);
          }


        // vDocCurrency
        value     = m_oexprops.HeaderData.ProjCurrency;
        // Currency and language are written as given, with no emptiness or length check.
        xmlelem   = Helper.CreateNewXmlElement(m_xmldoc, "vDocCurrency", value);
        header.AppendChild(xmlelem);


        // vPartialDelivery
        value     = (m_oexprops.ExtProjData.General.Delivery.PartialDelivery)? "Y" : "N";
        // The boolean partial-delivery flag is mapped to "Y" or "N".
        xmlelem   = Helper.CreateNewXmlElement(m_xmldoc, "vPartialDelivery", value);
        header.AppendChild(xmlelem);


        // vDocLanguage
        value     = m_oexprops.HeaderData.ProjLanguage;
        xmlelem   = Helper.CreateNewXmlElement(m_xmldoc, "vDocLanguage", value);
        header.AppendChild(xmlelem);


        // vDateTime - vDocumentCreation
        hdrdatetime = new hdrDateTime(m_xmldoc, m_oexprops);
        // The creation timestamp is always written from the context's start time in day-and-time
        // format; the same hdrdatetime instance is reused for the requested delivery date.
        xmlelem = hdrdatetime.GetXmlRepresentation(hdrDateTime.Type.DOC_DocumentCreation, hdrDateTime.Format.DayAndTime, m_context.TimeStart);
        header.AppendChild(xmlelem);


        // vDateTime - vRequestedDelivery
        xdate = m_oexprops.ExtProjData.General.Delivery.RequestedDate;
        // Only a Week format selects week output; every other DateFormat value falls back to day
        // and time.
        if (xdate.Export)
          {
            if (tmpDateEntry.Format.Week == xdate.DateFormat) {
              xmlelem = hdrdatetime.GetXmlRepresentation(hdrDateTime.Type.CRD_RequestedDelivery, hdrDateTime.Format.Week, xdate.Value);
            } else {  // Default (tmpDateEntry.Format.Day == xdate.DateFormat)
              xmlelem = hdrdatetime.GetXmlRepresentation(hdrDateTime.Type.CRD_RequestedDelivery, hdrDateTime.Format.DayAndTime, xdate.Value);
            }
            header.AppendChild(xmlelem);
          }


        // vOrgData, vProjectNumber
        hdrorgdata = new hdrOrgData(m_xmldoc, m_oexprops);
        // An empty project number writes no vOrgData element but logs a dedicated warning.
        hdrtype = hdrOrgData.Type.PJN_ProjectNumber;
        value   = m_oexprops.HeaderData.ProjNumber;
        if (!String.IsNullOrEmpty(value))
          {
            xmlelem = hdrorgdata.GetXmlRepresentation(hdrtype, value);
            header.AppendChild(xmlelem);
          }
        else
          {
            log = RenraDex.Properties.Resources.docHeader_WarnMsgNoProjNumberDefined;
            log = Helper.EncapsulateClassName(c_CLASSNAME) + " " + log;
            m_context.OexDocLog.WarnMsg(log);
          }


        // vOrgData, vConditionNumber
        hdrtype = hdrOrgData.Type.CON_ConditionNumber;
        // An empty condition number is skipped silently, with no warning.
        value   = m_context.VendorData.ConditionNumber;
        if (!String.IsNullOrEmpty(value))
          {
            xmlelem = hdrorgdata.GetXmlRepresentation(hdrtype, value);
            header.AppendChild(xmlelem);
          }


        // vAddress
        hdraddress = new hdrAddress(m_xmldoc, m_oexprops);
        xaddresses = m_oexprops.ExtProjData.Addresses;
        // Capacity 8 matches the eight address types added below; only entries whose ShowInExport
        // is set produce an hdrAddress element.
        Dictionary<hdrAddress.Type, tmpAddressEntry> addressDict = new Dictionary<hdrAddress.Type, tmpAddressEntry>(8);
        addressDict.Add(hdrAddress.Type.Orderer,      xaddresses.Orderer      );
        addressDict.Add(hdrAddress.Type.Shipping,     xaddresses.Shipping     );
        addressDict.Add(hdrAddress.Type.Invoice,      xaddresses.Invoice      );
        addressDict.Add(hdrAddress.Type.Regulator,    xaddresses.Regulator    );
        addressDict.Add(hdrAddress.Type.Carrier,      xaddresses.Carrier      );
        addressDict.Add(hdrAddress.Type.Supplier,     xaddresses.Supplier     );
        addressDict.Add(hdrAddress.Type.EndCustomer,  xaddresses.EndCustomer  );
        addressDict.Add(hdrAddress.Type.Subsidary,    xaddresses.Subsidary    );

        foreach (KeyValuePair<hdrAddress.Type, tmpAddressEntry> addressEntry in addressDict)
          {
            if (addressEntry.Value.ShowInExport)
              {
                xmlelem = hdraddress.GetXmlRepresentation(addressEntry.Key, addressEntry.Value);
                header.AppendChild(xmlelem);
              }
          }


        // hdrText - HEAD: the lines of the basket's visible header texts
        String[] hdrtexts = m_oexprops.HeaderData.ProjTexts.CommonHeaderText;
        // All header text lines are joined with "\n" into a single hdrText element, so {"A","B"}
        // becomes "A\nB"; an empty array writes no element.
        if (hdrtexts.Length > 0)
          {
            hdrText hdrtext = new hdrText(m_xmldoc, m_oexprops);
            xmlelem = hdrtext.GetXmlRepresentation(hdrText.Type.HEAD_HeaderText, String.Join("\n", hdrtexts));
            header.AppendChild(xmlelem);
          }


        // vReference
        //   - vRefType:
        //      - LNK Link
        //      - DOC Dokument
        //      - OTH Other
        hdrrefer = new hdrReference(m_xmldoc, m_oexprops);
        // Link and Document references are each written only when their value is non-empty; the
        // description is passed as it is, even if empty.
        tmpReferences xrefers = m_oexprops.ExtProjData.References;
        hdrreftype  = hdrReference.Type.Link;
        value       = xrefers.Link.Value;
        desc        = xrefers.Link.Description;
        if (!String.IsNullOrEmpty(value))
          {
            xmlelem = hdrrefer.GetXmlRepresentation(hdrreftype, value, desc);
            header.AppendChild(xmlelem);
          }

        hdrreftype  = hdrReference.Type.Document;
        value       = xrefers.Document.Value;
        desc        = xrefers.Document.Description;
        if (!String.IsNullOrEmpty(value))
          {
            xmlelem = hdrrefer.GetXmlRepresentation(hdrreftype, value, desc);
            header.AppendChild(xmlelem);
          }


        // vPricing - len   = 3
        //          - types = Based on:
        //                    - CostSheet
        //                    - CostSheetPercentaged
        //                    - CostSheetCollectiveDiff
        //                    - CostSheetPercentagedColDiff
        //                    - None
        pricingCfg = m_oexprops.RegSettings.HeaderPricingCfg;
        // Header pricing is exported only when the context asks for project pricing.
        if (m_context.UseProjectPricing)
          {
            hdrPricing  hdrprice = new hdrPricing(m_xmldoc, m_oexprops);

            // The settings might be modified after the initialization of the item
            //   - Pressing the project export button uses the original input of the user
            if (pricingCfg.Changed)
              {
                // The flag is set before Validate so that revalidation runs non-restrictively for
                // the header, while docItemA revalidates item pricing with RestrictiveValidation
                // true.
                pricingCfg.RestrictiveValidation = false;
                pricingCfg.Validate();
              }

            // hdrPricing can return several elements; each one is appended in the order returned.
            foreach (XmlElement pricingElem in hdrprice.GetXmlRepresentation(pricingCfg))
              {
                header.AppendChild(pricingElem);
              }
          }


        m_log.Trace("Leave.");
        return header;
      }

  #endregion // public methods
  }
}

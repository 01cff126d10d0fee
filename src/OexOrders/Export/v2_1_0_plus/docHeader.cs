/*
 * Builds the header element of an ORDERS document. Its child elements come in a fixed order: order
 * number, client and vendor numbers and ILNs, currency, partial-delivery flag and language. After
 * those it adds the condition number, creation and requested-delivery dates, project number,
 * addresses, references and pricing, each built by its own hdr* helper. Values come from
 * OexProperties (ExtProjData, HeaderData, RegSettings) and from the export context. Empty or
 * over-long values never throw: they are written empty, clipped or left out, and a warning goes to
 * the context's OexDocLog.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace RenraDex.OexOrders.Export.v2_1_0_plus
{
    using NLog;
    using RenraDex.Logging;
    using RenraDex.OexOrders.Config;
    using RenraDex.OexOrders.ProjectData;
    using RenraDex.Properties;

    /// <summary>
    /// This class is just one subelement of oexDocument
    /// Can be used as "header information" of one ORDERS.
    /// </summary>
    internal class docHeader
    {
        #region Constants

        /// <summary>
        /// Used both as the name of the element created here and, through
        /// Helper.EncapsulateClassName, as the prefix of every warning this class logs.
        /// </summary>
        const string c_CLASSNAME = "docHeader";

        #endregion Constants

        #region Fields

        /// <summary>
        /// declaration and forward initialization of the class logger.
        /// </summary>
        private static readonly Logger m_log;

        /// <summary>
        /// Current export context object to work with.
        /// </summary>
        private readonly OexExportContext m_context;

        //
        // Logger Module internal object references.
        //
        private readonly OexProperties m_oexprops;
        private readonly XmlDocument m_xmldoc;
        #endregion Fields

        #region Constructor

        //
        // Initialize our logger.
        //
        static docHeader()
        {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        public docHeader(XmlDocument p_xmldoc, OexProperties p_oexprops)
        {
            m_log.Trace("Enter.");
            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;
            // The export context is read once, at construction, so p_oexprops must be non-null
            // here. Every later warning and vendor lookup goes through this cached reference.
            m_context = m_oexprops.ExportContext;
            m_log.Trace("Leave.");
        }
        #endregion Constructor

        /// <summary>
        /// Each call builds a new, unattached element tree in m_xmldoc. The order of the
        /// AppendChild calls below is the order of the children in the output.
        /// </summary>
        public XmlElement GetXmlRepresentation()
        {
            m_log.Trace("Enter.");

            // create the main node
            XmlElement result = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);


            // write all subnodes

            // This element is for imbedding a new XML element into another one.
            XmlElement xmlsubele;

            // This will be the stored value depending on different rules and current tags.
            string tagvalue;

            // Warn message (if any restrictive rules were applied, data will be erased or shorten)
            string warnmsg;


            // The same variable serves as the element name and as the argument to the warning
            // message format, so the logged name always matches the element written.
            string xmltagname;      // the local load; don't use xmldoc.GetElementsByTagName();
            // Order numbers longer than 35 characters are cut. For example, a 40-character order
            // number keeps only its first 35 characters.
            int tagvaluelimit = 35;
            xmltagname = "vOrderNumber";
            tagvalue = m_oexprops.ExtProjData.General.Dealer.OrderNumber;
            // A missing order number does not drop the element. It is still created with a null
            // value, and a warning naming the element is logged.
            if (string.IsNullOrEmpty(tagvalue))
            {
                tagvalue = null;
                warnmsg = Resources.Generic_WarnMsgElementEmpty;
                warnmsg = string.Format(warnmsg, xmltagname);
                warnmsg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + warnmsg;
                m_context.OexDocLog.WarnMsg(warnmsg);
            }
            else if (tagvalue.Length > tagvaluelimit)
            {
                // Substring(0, limit) keeps the leading characters. The warning format receives
                // both the element name and the limit.
                tagvalue = tagvalue.Substring(0, tagvaluelimit);
                warnmsg = Resources.Generic_WarnMsgElementClipped;
                warnmsg = string.Format(warnmsg, xmltagname, tagvaluelimit);
                warnmsg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + warnmsg;
                m_context.OexDocLog.WarnMsg(warnmsg);
            }// if
            xmlsubele = Helper.CreateNewXmlElement(m_xmldoc, xmltagname, tagvalue);
            result.AppendChild(xmlsubele);

            // The client number has no length limit, unlike the order number. An empty value is
            // handled the same way: the element is still written with a null value and a warning
            // is logged.
            xmltagname = "vClientNumber";
            tagvalue = m_context.VendorData.ClientNumber;
            if (string.IsNullOrEmpty(tagvalue))
            {
                tagvalue = null;
                warnmsg = Resources.Generic_WarnMsgElementEmpty;
                warnmsg = string.Format(warnmsg, xmltagname);
                warnmsg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + warnmsg;
                m_context.OexDocLog.WarnMsg(warnmsg);
            }
            xmlsubele = Helper.CreateNewXmlElement(m_xmldoc, xmltagname, tagvalue);
            result.AppendChild(xmlsubele);

            // The limit is reset to 13 for ILN values. Unlike the numbers above, an empty ILN
            // leaves the element out entirely and logs nothing. A 15-character ILN is clipped to
            // its first 13 characters with a warning.
            tagvaluelimit = 13;
            xmltagname = "vClientILN";
            tagvalue = m_oexprops.ExtProjData.General.Dealer.ILN;
            if (!string.IsNullOrEmpty(tagvalue))
            {
                if (tagvalue.Length > tagvaluelimit)
                {
                    tagvalue = tagvalue.Substring(0, tagvaluelimit);
                    warnmsg = Resources.Generic_WarnMsgElementClipped;
                    warnmsg = string.Format(warnmsg, xmltagname, tagvaluelimit);
                    warnmsg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + warnmsg;
                    m_context.OexDocLog.WarnMsg(warnmsg);
                }
                xmlsubele = Helper.CreateNewXmlElement(m_xmldoc, xmltagname, tagvalue);
                result.AppendChild(xmlsubele);
            }

            xmltagname = "vVendorNumber";
            tagvalue = m_context.VendorData.VendorNumber;
            // This is the same null-or-empty test as elsewhere, written out by hand. The vendor
            // number, like the client number, is always emitted and has no length limit.
            if (tagvalue == null || tagvalue.Length == 0)
            {
                tagvalue = null;
                warnmsg = Resources.Generic_WarnMsgElementEmpty;
                warnmsg = string.Format(warnmsg, xmltagname);
                warnmsg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + warnmsg;
                m_context.OexDocLog.WarnMsg(warnmsg);
            }
            xmlsubele = Helper.CreateNewXmlElement(m_xmldoc, xmltagname, tagvalue);
            result.AppendChild(xmlsubele);

            // This repeats the client ILN rule for the vendor ILN: the element is optional and
            // clipped at 13 characters.
            tagvaluelimit = 13;
            xmltagname = "vVendorILN";
            tagvalue = m_context.VendorData.ILN;
            if (!string.IsNullOrEmpty(tagvalue))
            {
                if (tagvalue.Length > tagvaluelimit)
                {
                    tagvalue = tagvalue.Substring(0, tagvaluelimit);
                    warnmsg = Resources.Generic_WarnMsgElementClipped;
                    warnmsg = string.Format(warnmsg, xmltagname, tagvaluelimit);
                    warnmsg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + warnmsg;
                    m_context.OexDocLog.WarnMsg(warnmsg);
                }
                xmlsubele = Helper.CreateNewXmlElement(m_xmldoc, xmltagname, tagvalue);
                result.AppendChild(xmlsubele);
            }

            // Currency, partial delivery and language are written unconditionally, with no empty
            // check and no length check.
            xmltagname = "vDocCurrency";
            tagvalue = m_oexprops.HeaderData.ProjCurrency;
            xmlsubele = Helper.CreateNewXmlElement(m_xmldoc, xmltagname, tagvalue);
            result.AppendChild(xmlsubele);

            xmltagname = "vPartialDelivery";
            // The boolean setting is mapped to "Y" or "N".
            tagvalue = m_oexprops.ExtProjData.General.Delivery.PartialDelivery ? "Y" : "N";
            xmlsubele = Helper.CreateNewXmlElement(m_xmldoc, xmltagname, tagvalue);
            result.AppendChild(xmlsubele);

            xmltagname = "vDocLanguage";
            tagvalue = m_oexprops.HeaderData.ProjLanguage;
            xmlsubele = Helper.CreateNewXmlElement(m_xmldoc, xmltagname, tagvalue);
            result.AppendChild(xmlsubele);

            //
            // Document number(s) (e.g. Bestellvorgang etc.)
            //
            hdrDocNo clsDocNumbers = new hdrDocNo(m_xmldoc, m_oexprops);



            //
            // Create <docCondition-> and append it.
            // If no condition_number was selected - skip this block.
            //
            hdrDocNo.Type doctype_condnr = hdrDocNo.Type.CON_ConditionNumber;
            // The condition-number element is only added when the vendor data has a non-empty
            // condition number. Otherwise the block is skipped without a warning.
            tagvalue = m_context.VendorData.ConditionNumber;
            if (!string.IsNullOrEmpty(tagvalue))
            {
                xmlsubele = clsDocNumbers.GetXmlRepresentation(doctype_condnr, tagvalue);
                result.AppendChild(xmlsubele);
            }

            //
            // Get date and time.
            //
            hdrDateTime clsDateAndTime = new hdrDateTime(m_xmldoc, m_oexprops);
            // The creation timestamp is the context's TimeStart and is always written in
            // day-and-time format.
            xmlsubele = clsDateAndTime.GetXmlRepresentation(hdrDateTime.Type.DOC_DocumentCreation,
                                                            hdrDateTime.Format.DayAndTime,
                                                            m_context.TimeStart);
            result.AppendChild(xmlsubele);

            //
            // If needed, date of requested delivery is added.
            //
            tmpDateEntry xd = m_oexprops.ExtProjData.General.Delivery.RequestedDate;
            // The requested delivery date is only exported when its Export flag is set. A date
            // entry in week format produces the week format, and every other format falls back to
            // day-and-time.
            if (xd.Export)
            {
                xmlsubele = clsDateAndTime.GetXmlRepresentation(hdrDateTime.Type.CRD_RequestedDelivery,
                                                                xd.DateFormat == tmpDateEntry.Format.Week ?
                                                                    hdrDateTime.Format.Week :
                                                                    hdrDateTime.Format.DayAndTime,
                                                                xd.Value);
                result.AppendChild(xmlsubele);
            }


            //
            // Organizational data at first.
            // - if no data are available, we still write an empty header
            //   element...as long as we don't output error messages,
            //   we think it is right.
            //
            hdrOrgData cls_org = new hdrOrgData(m_xmldoc, m_oexprops);
            hdrOrgData.Type type = hdrOrgData.Type.PJN_ProjectNumber;
            tagvalue = m_oexprops.HeaderData.ProjNumber;
            // A missing project number only logs a warning. No project-number element is written,
            // so the organizational block can be absent.
            if (!string.IsNullOrEmpty(tagvalue))
            {
                xmlsubele = cls_org.GetXmlRepresentation(type, tagvalue);
                result.AppendChild(xmlsubele);
            }
            else
            {
                warnmsg = Resources.docHeader_WarnMsgNoProjNumberDefined;
                warnmsg = Helper.EncapsulateClassName(c_CLASSNAME) + " " + warnmsg;
                m_context.OexDocLog.WarnMsg(warnmsg);
            }


            //
            // docAddress
            // 
            hdrAddress cls_addr = new hdrAddress(m_xmldoc, m_oexprops);
            tmpAddresses Addresses = m_oexprops.ExtProjData.Addresses;
            // The initial capacity of 8 matches the eight address kinds listed. Each key appears
            // once; a duplicate key would make the initializer throw.
            Dictionary<hdrAddress.Type, tmpAddressEntry> dicAddressess = new Dictionary<hdrAddress.Type, tmpAddressEntry>(8)
            {
                { hdrAddress.Type.Orderer, Addresses.Orderer },
                { hdrAddress.Type.Shipping, Addresses.Shipping },
                { hdrAddress.Type.Invoice, Addresses.Invoice },
                { hdrAddress.Type.Regulator, Addresses.Regulator },
                { hdrAddress.Type.Carrier, Addresses.Carrier },
                { hdrAddress.Type.Supplier, Addresses.Supplier },
                { hdrAddress.Type.EndCustomer, Addresses.EndCustomer },
                { hdrAddress.Type.Subsidary, Addresses.Subsidary}
            };
            foreach (KeyValuePair<hdrAddress.Type, tmpAddressEntry> kv in dicAddressess)
            {
                // Only addresses flagged ShowInExport produce an element, one per flagged entry. A
                // null address entry would throw here when its flag is read.
                if (kv.Value.ShowInExport)
                {
                    xmlsubele = cls_addr.GetXmlRepresentation(kv.Key, kv.Value);
                    result.AppendChild(xmlsubele);
                }
            }


            //
            // docReference
            //

            hdrReference cls_ref = new hdrReference(m_xmldoc, m_oexprops);
            tmpReferences References = m_oexprops.ExtProjData.References;
            hdrReference.Type doctype;
            string setvalue;
            string setdesc;

            // link reference
            doctype = hdrReference.Type.Link;
            // The link and document references are each written only when their Value is
            // non-empty. The description is passed along as is, even when it is empty.
            setvalue = References.Link.Value;
            setdesc  = References.Link.Description;
            if (!string.IsNullOrEmpty(setvalue))
            {
                xmlsubele = cls_ref.GetXmlRepresentation(doctype, setvalue, setdesc);
                result.AppendChild(xmlsubele);
            }

            // reference to a document
            doctype = hdrReference.Type.Document;
            setvalue = References.Document.Value;
            setdesc = References.Document.Description;
            if (!string.IsNullOrEmpty(setvalue))
            {
                xmlsubele = cls_ref.GetXmlRepresentation(doctype, setvalue, setdesc);
                result.AppendChild(xmlsubele);
            }


            //
            // docPricing
            //

            HeaderPricingConfig PricingConfig = m_oexprops.RegSettings.HeaderPricingCfg;

            // Create <docPricing> and append it ONLY when project specific pricing is in use.
            if (m_context.UseProjectPricing)
            {
                // Pricing elements are added only when the context uses project pricing. Otherwise
                // no pricing element appears in the header at all.
                hdrPricing cls_pricing = new hdrPricing(m_xmldoc, m_oexprops);

                // Apply various pricing rules before getting configuration representation:
                if (PricingConfig.Changed)
                {
                    // Validation runs only when the configuration reports a change, and in the
                    // non-restrictive mode set just before the Validate call.
                    PricingConfig.RestrictiveValidation = false;
                    PricingConfig.Validate();
                }

                // Pricing element(s) can return ONE element only in case user selects ONLY
                // Third party pricing. In all other cases there will be Project pricing involved.
                XmlElement[] pricelements = cls_pricing.GetXmlRepresentation(PricingConfig);
                // Every element the pricing builder returns is appended, in the order returned.
                // This may be a single element, as the comment above notes.
                foreach (XmlElement pricenode in pricelements)
                {
                    result.AppendChild(pricenode);
                }
            }

            // by now, the "head" is written:
            m_log.Trace("Leave.");
            // The header element is returned detached. The caller is responsible for appending it
            // to the document element.
            return result;
        }
    }
}

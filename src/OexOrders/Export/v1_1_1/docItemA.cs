/*
 * Produces the XML item element for one article. Reinitialize binds an article, its position and
 * the item and parent numbers. GetXmlRepresentation then writes numbers, article number with
 * status, vendor and series IDs, quantity, unit, configuration, organisational data, texts, an
 * optional image link and pricing. Since one instance is reused for many articles, Reinitialize
 * must run before each GetXmlRepresentation, because m_article and m_position are null until then.
 * Invalid quantities throw OrdersDocumentException; rounded or zero quantities and clipped IDs
 * only log warnings.
 */
using System;
using System.Xml;

using RenraDex.Logging;
using RenraDex.OexOrders.Config;
using RenraDex.OexOrders.PositionData;
using Math = System.Math;


namespace RenraDex.OexOrders.Export.v1_1_1
{
  /// <summary>
  /// m_log, m_xmldoc, m_oexprops, m_itemno, m_parentno and c_CLASSNAME are not declared here and
  /// are inherited from docItem.
  /// </summary>
  internal class docItemA : docItem
  {
  #region fields

    /// <summary>
    /// Replaced on each Reinitialize call, so the data of a previous article never leaks into the
    /// next item.
    /// </summary>
    private tmpArticle      m_article;
    private tmpPosition     m_position;

    #endregion // fields


  #region constructor and destructor

    public docItemA(XmlDocument p_xmldoc, OexProperties p_oexprops)
      : base(p_xmldoc, p_oexprops)
      {
        m_log.Trace("Enter.");

        m_article  = null;
        m_position = null;

        m_log.Trace("Leave.");
      }

  #endregion // constructor and destructor


  #region public methods

    // Initialize item with corresponding data, because it must be reused
    public docItem Reinitialize(tmpArticle p_article, UInt32 p_itemno, UInt32 p_parentno)
      {
        m_log.Trace("Enter.");

        m_article   = p_article;
        // m_article is dereferenced here, so a null p_article throws NullReferenceException.
        m_position  = m_article.PositionInterface;

        xSetItemNumbers(p_itemno, p_parentno);

        m_log.Trace("Leave.");
        // Returning this lets the caller chain Reinitialize straight into GetXmlRepresentation.
        return this;
      }


    public override XmlElement GetXmlRepresentation()
      {
        m_log.Trace("Enter.");

        String              valstr;
        itmText             itmtext;
        ItemPricingConfig   pricingCfg;
        XmlElement[]        xmlric;

        XmlElement xmlelem;


        // item
        valstr = m_itemno.ToString();
        XmlElement item = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME, null);
        // The item number appears twice, as the aItemNo attribute and as the vOrderItemNumber
        // element.
        item.SetAttribute("aItemNo", valstr);


        // vOrderItemNumber
        valstr  = m_itemno.ToString();
        xmlelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderItemNumber", valstr);
        item.AppendChild(xmlelem);


        // vOrderTopLevelNo
        if (m_parentno != 0) {
          // A parent number of 0 leaves out vOrderTopLevelNo.
          valstr = m_parentno.ToString();
          xmlelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderTopLevelNo", valstr);
          item.AppendChild(xmlelem);
        }


        // vVendorArticleNo
        //  - This element will settle the article state through an attribute
        valstr  = m_article.ArticleNumber.BaseArticleNumber;
        xmlelem = Helper.CreateNewXmlElement(m_xmldoc, "vVendorArticleNo", valstr);
        // The itmText is built before vVendorArticleNo is appended because its State sets aStatus;
        // the same instance later supplies the text elements.
        itmtext = new itmText(m_xmldoc, m_oexprops, m_position);
        valstr  = itmText.TranslateArticleStateToOexAttribute(itmtext.State);
        xmlelem.SetAttribute("aStatus", valstr);
        item.AppendChild(xmlelem);


        // ItemVendorID
        Int32 mandatoryLength = 4;   // Character number limit
        String itemvendorID, label, log;
        label = "vVendorID";
        // Example: a ManID of "abcdef" becomes "ABCD" with a warning when ExportPerMan is set, and
        // "ABCDEF" unclipped otherwise.
        itemvendorID = m_article.ManID.ToUpperInvariant();
        if (itemvendorID.Length > mandatoryLength
        && m_oexprops.RegSettings.ExportPerMan)
          {
            {
              itemvendorID = itemvendorID.Substring(0, mandatoryLength);
              log = RenraDex.Properties.Resources.Generic_WarnMsgElementClipped;
              log = String.Format(log, label, mandatoryLength);
              log = Helper.EncapsulateClassName(c_CLASSNAME) + " " + log;
              m_oexprops.ExportContext.OexDocLog.WarnMsg(log);
            }
          }
        xmlelem = Helper.CreateNewXmlElement(m_xmldoc, label, itemvendorID);
        item.AppendChild(xmlelem);


        // ItemVendorSeriesID
        mandatoryLength = 4;   // Character number limit
        String itemvendorSeriesID;
        label = "vVendorSeries";
        itemvendorSeriesID = m_article.SeriesID.ToUpperInvariant();
        // Unlike the vendor ID, the series ID is clipped to 4 characters regardless of
        // ExportPerMan.
        if (itemvendorSeriesID.Length > mandatoryLength)
          {
            itemvendorSeriesID = itemvendorSeriesID.Substring(0, mandatoryLength);
            log = RenraDex.Properties.Resources.Generic_WarnMsgElementClipped;
            log = String.Format(log, label, mandatoryLength);
            log = Helper.EncapsulateClassName(c_CLASSNAME) + " " + log;
            m_oexprops.ExportContext.OexDocLog.WarnMsg(log);
          }
        xmlelem = Helper.CreateNewXmlElement(m_xmldoc, label, itemvendorSeriesID);
        item.AppendChild(xmlelem);


        // quantity
        Double itemqty;
        // The checked and rounded value is formatted by xQuantityToString; this call may throw for
        // invalid quantities and stop building the item.
        itemqty = iCheckupAndPrepareQuantityValue();
        valstr  = xQuantityToString(itemqty);
        xmlelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderQuantity", valstr);
        item.AppendChild(xmlelem);


        // unit (UN/ECE Code ISO 20228)
        String unitvaluestr = m_article.Unit;
        // The unit is written as stored on the article, with no check.
        xmlelem = Helper.CreateNewXmlElement(m_xmldoc, "vOrderUnit", unitvaluestr);
        item.AppendChild(xmlelem);


        // configuration
        itmConfiguration itmConfig = new itmConfiguration(m_article, m_xmldoc, m_oexprops);
        // Configuration elements are appended in the order itmConfiguration returns them.
        XmlElement[] configSet = itmConfig.GetXmlRepresentation();
        for (Int32 nn = 0; nn < configSet.Length; nn++) {
          item.AppendChild(configSet[nn]);
        }


        // itmOrgData
        itmOrgData itmorgData = new itmOrgData(m_xmldoc);

        // DIV
        valstr  = (m_article.IsAlternative)? "Alternative" : "Article";
        // DIV tells alternatives apart from normal articles through the strings "Alternative" and
        // "Article".
        xmlelem = itmorgData.GetXmlRepresentation(itmOrgData.Type.DIV, valstr);
        item.AppendChild(xmlelem);

        // POS
        valstr  = m_position.PositionNumber;
        xmlelem = itmorgData.GetXmlRepresentation(itmOrgData.Type.POS, valstr);
        item.AppendChild(xmlelem);

        // ITM
        // Article number is already generated using computed pricing mark up
        // Article mark up: No special Mark ups possible anymore. Exactly one mark up per article.
        //                  Use final or base article number to decide which value is addressed.
        //                  In other words - The fact whether an article have been marked up or not, has to be only addressed
        //                                   through the use of the final article number or the base article number.
        valstr  = m_article.ArticleNumber.FinalArticleNumber;
        xmlelem = itmorgData.GetXmlRepresentation(itmOrgData.Type.ITM, valstr);
        item.AppendChild(xmlelem);

        // CNF
        //  Hint:  As long as m_article.CfgWithMup is by default false the OrganisationalDataValue should be empty
        //         in any case if no configuration exists.
        valstr  = m_article.ArticleNumber.VariantCode;
        xmlelem = itmorgData.GetXmlRepresentation(itmOrgData.Type.CNF, valstr);
        item.AppendChild(xmlelem);


        // configuration (txt and log)
        XmlElement[] itmtxtSet = itmtext.GetXmlRepresentation();
        for (Int32 nn = 0; nn < itmtxtSet.Length; nn++) {
          item.AppendChild(itmtxtSet[nn]);
        }


        // illustration/image
        if (m_oexprops.RegSettings.ExportGeneratedImages)
          {
            // A null image gives a null string and no reference element; otherwise the data URI is
            // written as a Link reference.
            String filecnt = iGetDataUriEncodedFileContent(m_article.Image);
            if (filecnt != null && 0 < filecnt.Length) {
              itmReference  itmreference = new itmReference(m_xmldoc, m_oexprops);
              xmlelem = itmreference.GetXmlRepresentation(itmReference.Type.Link, filecnt, "Image data URI.");
              item.AppendChild(xmlelem);
            }
          }


        // pricing information
        // The settings might be modified after the initialization of the item
        //  - Pressing the project export button uses the original input of the user
        pricingCfg = m_oexprops.RegSettings.ItemPricingCfg;
        if (pricingCfg.Changed)
          {
            // Item pricing is revalidated restrictively, in contrast to the non-restrictive header
            // pricing revalidation in docHeader.
            pricingCfg.RestrictiveValidation = true;
            pricingCfg.Validate();
          }

        itmPricing itmpricing = new itmPricing(m_xmldoc, m_article, m_oexprops);
        // Every pricing element returned is appended in order.
        xmlric = itmpricing.GetXmlRepresentation(pricingCfg);
        for (Int32 itmricidx = 0; itmricidx < xmlric.Length; itmricidx++)
          {
            item.AppendChild(xmlric[itmricidx]);
          }


        m_log.Trace("Leave.");
        return item;
      }

  #endregion // public methods


  #region private methods

    /// <summary>
    /// Validates the article quantity and rounds it to 3 decimals. Examples: 1.5 gives the fraction
    /// warning and returns 1.5; 2.0004 gives the rounded warning and returns 2.0; 0.0004 gives both
    /// the rounded and zero warnings and returns 0.
    /// </summary>
    private Double iCheckupAndPrepareQuantityValue()
      {
        m_log.Trace("Enter.");

        String   log = null, argA, argP;

        Double   qty  = m_article.Quantity;
        // AwayFromZero rounds exact midpoints up in magnitude instead of to the nearest even
        // digit.
        Double   qrd  = Math.Round(qty, 3, MidpointRounding.AwayFromZero);
        argA = m_article.ArticleNumber.BaseArticleNumber;
        argP = m_position.PositionNumber;

        // This check must come before the sign test, because NaN.CompareTo(0.0) is negative and
        // would otherwise be reported as a negative quantity. Infinity would pass every later test
        // and be returned.
        if (Double.IsNaN(qty) || Double.IsInfinity(qty)) {
          log = RenraDex.Properties.Resources.docItem_ExMsgQuantityIsInftyOrNaN;
          log = String.Format(log, argA, argP);
          throw new OrdersDocumentException(log);
        }

        if (0 > qty.CompareTo(0.0)) {
          log = RenraDex.Properties.Resources.docItem_ExMsgQuantityIsNegative;
          log = String.Format(log, argA, argP);
          throw new OrdersDocumentException(log);
        }

        if (0 != qty.CompareTo(Math.Truncate(qty))) {
          if (0 != qty.CompareTo(qrd)) {
            log = RenraDex.Properties.Resources.docItem_WarnMsgRoundedQuantity;
            log = String.Format(log, argA, argP, 3);
          } else {
            log = RenraDex.Properties.Resources.docItem_WarnMsgQuantityHasFraction;
            log = String.Format(log, argA, argP);
          }
          log = Helper.EncapsulateClassName(c_CLASSNAME) + " " + log;
          m_oexprops.ExportContext.OexDocLog.WarnMsg(log);
        }

        // The zero test uses the rounded value, so quantities below 0.0005 also warn as zero.
        if (0 == qrd.CompareTo(0.0)) {
          log = RenraDex.Properties.Resources.docItem_WarnMsgQuantityIsZero;
          log = String.Format(log, argA, argP);
          log = Helper.EncapsulateClassName(c_CLASSNAME) + " " + log;
          m_oexprops.ExportContext.OexDocLog.WarnMsg(log);
        }

        m_log.Trace("Leave.");
        return qrd;
      }


    private String iGetDataUriEncodedFileContent(byte[] p_buffer)
      {
        String cntstr = null;

        if (null != p_buffer) {
          // The prefix always declares JPEG; InsertLineBreaks splits the Base64 text every 76
          // characters.
          cntstr = "data:image/jpeg;base64," + 
                                    Convert.ToBase64String(p_buffer, Base64FormattingOptions.InsertLineBreaks);
        }

        return cntstr;
      }

  #endregion // private methods
  }
}

// Stand-in of the host's type library (EAICOM): the enums, with only the members the plug-in uses.
namespace EAICOM
{
    public enum ItemType
    {
        eBviTypeUndefined, eBviTypeFolder, eBviTypeArticle, eBviTypeArticleExcess, eBviTypeArticlePlanning,
        eBviTypeArticleSetArticle, eBviTypeUserArticle, eBviTypeSetArticle, eBviTypeUserArticleSetArticle,
        eBviTypePartialPlanning, eBviTypePartialPlanningSetArticle, eBviTypeGroup, eBviTypeAddText,
        eBviTypeRepresentative
    }

    public enum SetArticleMode { OnArticleBasis }

    public enum DiscountType
    {
        eBviDiscountType_Vendor, eBviDiscountType_CatalogGross, eBviDiscountType_Gross,
        eBviDiscountType_AdditionalCharge, eBviDiscountType_Markup
    }

    public enum CalcItemType
    {
        citFreeDiscount, citInvoiceDiscount, citMaterialMarkup, citPositionSum, citShippingCost, citPackageCost,
        citAssemblyCost, citStorageCost, citContingentAdd, citContingentSub, citArticleTotal, citCashDiscount,
        citGrossPurchasePrice, citPositionDiscount, citDamageCost, citExtensionCost, citVATAdd, citVATSub, citTotal
    }

    public enum CalcEntryState { }

    public enum DomNodeType { ntELEMENT = 1, ntTEXT = 3 }

    public enum MBButton { NoButton, OK, Yes, No }

    public enum BskTMTextType
    {
        eBskTMTextType_Short, eBskTMTextType_Long, eBskTMTextType_Variant, eBskTMTextType_Additional,
        eBskTMTextType_Special
    }

    public enum ArtNrType { }
    public enum DescrType { }
    public enum OFMLUpdateState { }
    public enum PropNameMode { }
    public enum ItemDigestCache { }
}

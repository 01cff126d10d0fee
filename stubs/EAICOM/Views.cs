// Stand-in of the host's type library (EAICOM): basket views and view items.
namespace EAICOM
{
    public interface BasketView
    {
        FolderViewItem TopFolder { get; }
        BasketViewItem GetItem(string p_itemid);
    }

    public interface BasketViewConfig
    {
        string ViewId { get; }
    }

    public interface BasketViewConfig2 : BasketViewConfig
    {
        SetArticleMode SetArticleMode { get; }
    }

    public interface BasketViewItem
    {
        string ItemId { get; }
        string PositionNumber { get; }
        string Label { get; }
        BasketItem BasketItem { get; }
        /// <summary>object[] of the child items.</summary>
        object Children { get; }
    }

    public interface BasketViewItem3 : BasketViewItem
    {
        ItemType Type2 { get; }
        bool IsSetArticlePart { get; }
        string SetArticleId { get; }
    }

    public interface FolderViewItem
    {
        string Name { get; }
        /// <summary>object[] { decimal value, string currency }.</summary>
        object SubTotal { get; }
        bool ShowSubTotal { get; }
    }

    public interface AddTextViewItem
    {
        string Text { get; }
    }

    public interface ArticleViewItem
    {
        string ShortDescription { get; }
        string BaseArticleNumber { get; }
        string FinalArticleNumber { get; }
        string VariantCode { get; }
        string ManufacturerId { get; }
        string SeriesId { get; }
        double Quantity { get; }
        bool AlternativePosition { get; }
        ArticleCalculation GetCalculation(bool pCopy);
        /// <summary>object[] of object[] { option id, option name, value id, value text, int visible }.</summary>
        object GetAllArticleFeatures();
    }

    public interface ArticleViewItem2 : ArticleViewItem
    {
        bool Inconsistency { get; }
        string InconsistencyReason { get; }
    }

    public interface ArticleViewItem3 : ArticleViewItem2
    {
        string GeneratedImage { get; }
        /// <summary>object[] { decimal value, string currency }.</summary>
        object PDPurchasePrice { get; }
        object PDSalesPrice { get; }
    }

    public interface ArticleViewItem4 : ArticleViewItem3
    {
    }
}

// Stand-in of the host's type library (EAICOM): basket module, basket and its text manager.
namespace EAICOM
{
    public interface BasketModule
    {
        Basket Basket { get; }
        BasketView CurrentBasketView { get; set; }
    }

    public interface Basket
    {
        BasketView GetView(string p_viewid);
        object CreateArticleTextManager();
    }

    public interface Basket2 : Basket
    {
        BasketCalculation GetCalculation(bool p_copy);
        ArticleGroupCalculation CreateArticleGroupCalculation();
        object CreateBasketTextManager();
    }

    public interface BasketConfig
    {
        string Currency { get; }
    }

    public interface BasketItem
    {
        string ItemId { get; }
    }

    /// <summary>
    /// Texts of the basket (header texts) or of its view items; p_item is the basket or the item.
    /// GetTableRows gives object[] rows of type (int), id, name, read-only, visible.
    /// </summary>
    public interface TextManager2
    {
        object GetTableRows(object p_item);
        object GetTextLanguages(object p_item, string p_textid);
        string GetText(object p_item, string p_textid, string p_lang);
    }
}

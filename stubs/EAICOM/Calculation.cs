// Stand-in of the host's type library (EAICOM): calculations. Price values come back as object[]:
// a calc item { CalcItemType, bool visible, relative, single, total entry }, a calc entry
// { CalcEntryState, currency } and a currency { decimal value, string name }.
namespace EAICOM
{
    public interface Calculation
    {
        int GetNumDiscounts(DiscountType p_type);
        object GetDiscount(DiscountType p_type, int p_idx);
        int GetDiscountFlags(DiscountType p_type, int p_idx);
        string GetDiscountLabel(DiscountType p_type, int p_idx);
        void DeleteDiscount(DiscountType p_type, int p_idx);
        object GetVAT();
    }

    /// <summary>The prices are calc entries.</summary>
    public interface BasketCalculation : Calculation
    {
        object GetPurchasePrice();
        object GetSalesPrice();
        object GetNetArticleTotal();
        object GetNetPrice();
    }

    /// <summary>The prices and discounts are calc items.</summary>
    public interface ArticleCalculation : Calculation
    {
        bool AlternativePosition { get; }
        double Quantity { get; }
        object GetPurchasePrice();
        object GetSalesPrice();
        object GetNetPrice();
        int NumVendorDiscounts { get; }
        bool IsVendorDiscountIncremental(int pIdx);
        object GetVendorDiscount(int pIdx);
        string GetVendorDiscountLabel(int pIdx);
        int NumDiscounts { get; }
        bool IsDiscountIncremental(int pIdx);
        object GetDiscount(int pIdx);
        string GetDiscountLabel(int pIdx);
        int NumAddCharges { get; }
        bool IsAddChargeIncremental(int pIdx);
        object GetAddCharge(int pIdx);
        string GetAddChargeLabel(int pIdx);
    }

    public interface ArticleCalculation2 : ArticleCalculation
    {
        object GetGrossPurchasePrice();
    }

    public interface ArticleGroupCalculation
    {
        void Initialize2(BasketView p_view, bool p_flag, string[] p_itemids);
    }
}

/*
 * Read-only pricing section: an original price, a gross single/total entry, discount subtotals and
 * a net single/total entry.
 */
namespace RenraDex.OexOrders.Pricing
{

	/// <summary>
	/// Schnappschusshaltekonzept des Preiskalkulationscontainers.
	/// </summary>
	interface tmpPricingSection
	{
		tmpPriceComponent OriginalPrice { get; }

		tmpPriceEntry GrossPrice { get; }

		tmpDiscountSubTotal[] DiscountSubTotalList { get; }

		tmpPriceEntry NetPrice { get; }
	}
}

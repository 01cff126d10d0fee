/*
 * Writable pricing section mirroring tmpPricingSection, with writable price parts and a mutable
 * List in place of the subtotal array.
 */
namespace RenraDex.OexOrders.Pricing.Impl
{
    using System.Collections.Generic;

	/// <summary>
	/// Preisstrukturhaltung.
	/// </summary>
	interface tmpPricingSection_ : tmpPricingSection
	{
		tmpPriceComponent_ OriginalPrice_ { get; }

		tmpPriceEntry_ GrossPrice_ { get; }
		
		List<tmpDiscountSubTotal_> DiscountSubTotalList_ { get; }

		tmpPriceEntry_ NetPrice_ { get; }
	}
}

namespace RenraDex.OexOrders.Pricing.Impl
{
    using System.Collections.Generic;

	/// <summary>
	/// Preisteilsumme und dazugehörige Rabatte bestimmen.
	/// </summary>
	interface tmpDiscountSubTotal_ : tmpDiscountSubTotal
	{ 
		/// <summary>
		/// Inkrementelle Rabatte.
		/// </summary>
		List<tmpRelDiscount_> IncrementalDiscountList_ { get; }

		/// <summary>
		/// Brutto-Gesamt-Rabatt-Container (prozentual).
		/// </summary>
		List<tmpRelDiscount_> GrossRelativeDiscountList_ { get; }

		/// <summary>
		/// Verkauf-Rabatt-Container (prozentual).
		/// </summary>
		List<tmpRelDiscount_> SalesTotalRelativeDiscountList_ { get; }

		/// <summary>
		/// Schnappschuss der Teilsummen-Haltung.
		/// </summary>
		tmpPriceEntry_ SubTotal_ { get; }
	}
}

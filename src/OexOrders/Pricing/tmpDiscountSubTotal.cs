namespace RenraDex.OexOrders.Pricing
{
	/// <summary>
	/// Preisteilsumme mit den zugehörigen Rabatten.
	/// </summary>
	interface tmpDiscountSubTotal
	{
		/// <summary>
		/// Inkrementelle Rabatte.
		/// </summary>
		tmpRelDiscount[] IncrementalDiscountList { get; }

		/// <summary>
		/// Brutto-Gesamt-Rabatt-Container (prozentual).
		/// </summary>
		tmpRelDiscount[] GrossRelativeDiscountList { get; }

		/// <summary>
		/// Verkauf-Rabatt-Container (prozentual).
		/// </summary>
		tmpRelDiscount[] SalesTotalRelativeDiscountList { get; }

		/// <summary>
		/// Schnappschuss der Teilsummen-Haltung.
		/// </summary>
		tmpPriceEntry SubTotal { get; }
	}
}

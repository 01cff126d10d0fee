namespace RenraDex.OexOrders.Pricing
{
	/// <summary>
	/// Preiskomponenten zu einzelnen Artikelpositionen (Einzel- und Gesamtpreis).
	/// </summary>
	interface tmpPriceEntry
	{
		/// <summary>
		/// Single is the per-unit amount. Total is the amount for the whole position.
		/// </summary>
		tmpPriceComponent Single { get; }
		tmpPriceComponent Total { get; }
	}
}

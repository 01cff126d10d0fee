namespace RenraDex.OexOrders.PositionData
{
	using RenraDex.OexOrders.Pricing;

	/// <summary>
	/// Haltungstyp zu Artikelpreisen-Substruktur einer Position.
	/// </summary>
	interface tmpArtPricing
	{
		/// <summary>
		/// Einkaufspreis.
		/// </summary>
		tmpPricingSection Purchase { get; }

		/// <summary>
		/// Verkaufspreis.
		/// </summary>
		tmpPricingSection Sales { get; }

		/// <summary>
		/// MwSt.
		/// </summary>
		tmpVAT VAT { get; }
	}
}

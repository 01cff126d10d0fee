namespace RenraDex.OexOrders.PositionData.Impl
{
	using RenraDex.OexOrders.Pricing.Impl;

	/// <summary>
	/// Haltungstyp zu Artikelpreisen-Substruktur einer Position.
	/// </summary>
	interface tmpArtPricing_ : tmpArtPricing
	{
		/// <summary>
		/// Writable purchase, sales and VAT containers behind the tmpArtPricing getters.
		/// </summary>
		tmpPricingSection_ Purchase_ { get; }
		tmpPricingSection_ Sales_ { get; }
		tmpVAT_ VAT_ { get; }
	}
}

namespace RenraDex.OexOrders.Pricing.Impl
{
	/// <summary>
	/// Preiskomponententyp zu einer Artikelpositionspreiskalkulation.
	/// </summary>
	interface tmpPriceEntry_ : tmpPriceEntry
	{
		/// <summary>
		/// Get-only. Fill the returned components instead of replacing them.
		/// </summary>
		tmpPriceComponent_ Single_ { get; }
		tmpPriceComponent_ Total_ { get; }
	}
}

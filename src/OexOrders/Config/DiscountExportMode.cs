namespace RenraDex.OexOrders.Config
{
    using EAICOM;

	/// <summary>
	/// Rabatt-Export-Modus (Per Artikel im ItemPricingConfig sowie allgemein im HeaderPricingConfig).
	/// </summary>
	public enum DiscountExportMode
	{
		/// <summary>
		/// Prozentual und als Absolutbetrag ausgeben.
		/// </summary>
		PercentageAndAbsolute,
 
		/// <summary>
		/// Nicht ausgeben.
		/// </summary>
		None
	}
}

namespace RenraDex.OexOrders.Config
{
    using EAICOM;

	/// <summary>
	/// Bestimmung der Preiselemente, die exportiert werden sollen.
	/// </summary>
	public enum PricingExportDetails
	{
		/// <summary>
		/// Nur Einzelpreise.
		/// </summary>
		SinglePricesOnly = 0,

		/// <summary>
		/// Nur Gesamt-Preise.
		/// </summary>
		TotalPricesOnly,

		/// <summary>
		/// Beide Preisangaben bzgl der einzelnen Positionen.
		/// </summary>
		SingleAndTotal
	}
}

namespace RenraDex.OexOrders.Pricing
{
	/// <summary>
	/// Preis-Basiskomponente.
	/// </summary>
	interface tmpPriceComponent
	{
		/// <summary>
		/// Preiswährung.
		/// </summary>
		string Currency { get; }

		/// <summary>
		/// Preisbetrag.
		/// </summary>
		decimal Value { get; }
	}
}

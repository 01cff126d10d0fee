namespace RenraDex.OexOrders.PositionData.Impl
{
	using RenraDex.OexOrders.Pricing.Impl;

	/// <summary>
	/// Ordnerposition.
	/// </summary>
	interface tmpFolder_ : tmpFolder
	{
		/// <summary>
		/// Positionsschnittstelle.
		/// </summary>
		tmpPosition_ PositionInterface_ { get; }

		/// <summary>
		/// Gesamtpreis-Container.
		/// </summary>
		tmpPriceComponent_ TotalNetPrice_ { get; }

		// ---

		/// <summary>
		/// Preisdarstellung.
		/// </summary>
		bool PriceIsVisible_ { set; }

		/// <summary>
		/// Ordnername.
		/// </summary>
		string Name_ { set; }
	}
}

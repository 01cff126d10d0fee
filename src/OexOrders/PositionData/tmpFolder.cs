namespace RenraDex.OexOrders.PositionData
{
	using RenraDex.OexOrders.Pricing;

	/// <summary>
	/// Ordnerposition.
	/// </summary>
	interface tmpFolder
	{
		/// <summary>
		/// Positionsschnittstelle.
		/// </summary>
		tmpPosition PositionInterface { get; }

		/// <summary>
		/// Gesamtpreis-Container.
		/// </summary>		
		tmpPriceComponent TotalNetPrice { get; }

		/// <summary>
		/// Preisdarstellung.
		/// </summary>
		bool PriceIsVisible { get; }

		/// <summary>
		/// Ordnername.
		/// </summary>
		string Name { get; }
	}
}

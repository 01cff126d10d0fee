namespace RenraDex.OexOrders.PositionData
{
	/// <summary>
	/// Dummy-Position.
	/// </summary>
	interface tmpDummy
	{
		/// <summary>
		/// Positionsschnittstelle.
		/// </summary>
		tmpPosition PositionInterface { get; }

		/// <summary>
		/// Abgelegter Dummy-Text.
		/// </summary>
		string Label { get; }
	}
}

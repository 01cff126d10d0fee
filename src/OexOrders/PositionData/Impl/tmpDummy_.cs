namespace RenraDex.OexOrders.PositionData.Impl
{
	/// <summary>
	/// Dummy-Position.
	/// </summary>
	interface tmpDummy_ : tmpDummy
	{
		/// <summary>
		/// Positionsschnittstelle.
		/// </summary>
		tmpPosition_ PositionInterface_ { get; }

		/// <summary>
		/// Abgelegter Dummy-Text.
		/// </summary>
		string Label_ { set; }
	}
}

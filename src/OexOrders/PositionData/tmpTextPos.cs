namespace RenraDex.OexOrders.PositionData
{
	/// <summary>
	/// Textpositionen.
	/// </summary>
	interface tmpTextPos
	{
		/// <summary>
		/// Positionsschnittstelle.
		/// </summary>
		tmpPosition PositionInterface { get; }

		/// <summary>
		/// Text.
		/// </summary>
		string Text { get; }
	}
}

namespace RenraDex.OexOrders.PositionData.Impl
{
	/// <summary>
	/// Textpositionen.
	/// </summary>
	interface tmpTextPos_ : tmpTextPos
	{
		/// <summary>
		/// Positionsschnittstelle.
		/// </summary>
		tmpPosition_ PositionInterface_ { get; }

		/// <summary>
		/// Text.
		/// </summary>
		string Text_ { set; }
	}
}

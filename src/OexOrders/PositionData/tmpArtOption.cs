namespace RenraDex.OexOrders.PositionData
{
	/// <summary>
	/// Haltungstyp zu Ausstattungsmerkmalen einer Position.
	/// </summary>
	interface tmpArtOption
	{
		bool Visible { get; }

		/// <summary>
		/// Class and Id have no setters. They are given to CreateNewArtOption.
		/// </summary>
		string Class { get; }
		string ClassText { get; }
		
		string Id { get; }
		string IdText { get; }

		string Value { get; }
		string ValueText { get; }
	}
}

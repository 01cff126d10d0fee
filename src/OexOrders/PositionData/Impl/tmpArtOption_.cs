namespace RenraDex.OexOrders.PositionData.Impl
{
	/// <summary>
	/// Haltungstyp zu Ausstattungsmerkmalen einer Position.
	/// </summary>
	interface tmpArtOption_ : tmpArtOption
	{
		/// <summary>
		/// Class and Id have no setters. Pass them to CreateNewArtOption.
		/// </summary>
		bool Visible_ { set; }
		
		string ClassText_ { set; }
		
		string IdText_ { set; }
		
		string Value_ { set; }
		string ValueText_ { set; }
	}
}

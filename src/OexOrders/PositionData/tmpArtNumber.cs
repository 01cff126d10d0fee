namespace RenraDex.OexOrders.PositionData
{
	/// <summary>
	/// Haltungstyp zu den Artikelnummern einer Position.
	/// </summary>
	interface tmpArtNumber
	{
		/// <summary>
		/// There is no setter for this on the writable side. It is passed to CreateNewArticle.
		/// </summary>
		string BaseArticleNumber { get; }
		string FinalArticleNumber { get; }
		string VariantCode { get; }
	}
}

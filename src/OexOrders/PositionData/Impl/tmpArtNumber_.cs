namespace RenraDex.OexOrders.PositionData.Impl
{
	/// <summary>
	/// Haltungstyp zu den Artikelnummern einer Position.
	/// </summary>
	interface tmpArtNumber_ : tmpArtNumber
	{
		void Clear();

		/// <summary>
		/// BaseArticleNumber has no setter here. It comes from CreateNewArticle.
		/// </summary>
		string FinalArticleNumber_ { set; }
		string VariantCode_ { set; }
	}
}

namespace RenraDex.OexOrders.PositionData.Impl
{
	/// <summary>
	/// Artikelposition.
	/// </summary>
	interface tmpArticle_ : tmpArticle
	{
		/// <summary>
		/// Positionsschnittstelle.
		/// </summary>
		tmpPosition_ PositionInterface_ { get; }
		
		// ---

		/// <summary>
		/// Ausstattungsmerkmal-Factory-Methode.
		/// </summary>
		/// <param name="p_class">Ausstattungsmerkmal, Kennung der Ausstattungsklasse.</param>
		/// <param name="p_id">Ausstattungsmerkmal, Kennung der Ausstattungseigenschaft.</param>
		/// <returns>Neues Tupel.</returns>
		tmpArtOption_ CreateNewArtOption	(string p_class, string p_id);

		/// <summary>
		/// Ausstattungsmerkmal-Factory-Methode.
		/// </summary>
		/// <param name="p_artopt">Tupel, von dem dieses hier instanziiert wird.</param>
		/// <returns>Neues Tupel.</returns>
		tmpArtOption_ CreateNewArtOption	(tmpArtOption p_artopt);

		/// <summary>
		/// Ausstattungsmerkmale leeren.
		/// </summary>
		void ClearArtOptions				();

		/// <summary>
		/// Set-only. Values are read back through the tmpArticle getters.
		/// </summary>
		string ManID_				{ set; }
		string SeriesID_			{ set; }
		double Quantity_			{ set; }
		string Unit_				{ set; }
		bool IsAlternative_			{ set; }
		bool IsUserArticle_			{ set; }

		/// <summary>
		/// Get-only, because their parts are filled through their own setters rather than replaced.
		/// </summary>
		tmpArtNumber_ ArticleNumber_	{ get; }
		tmpArtPricing_ ArtPricing_		{ get; }

		byte[] Image_				{ set; }
	}
}

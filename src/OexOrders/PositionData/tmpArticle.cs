namespace RenraDex.OexOrders.PositionData
{
	/// <summary>
	/// Artikelposition.
	/// </summary>
	interface tmpArticle
	{
		/// <summary>
		/// Positionsschnittstelle.
		/// </summary>
		tmpPosition PositionInterface { get; }

		/// <summary>
		/// Herstellerkennung.
		/// </summary>
		string ManID { get; }

		/// <summary>
		/// Serienkennung.
		/// </summary>
		string SeriesID { get; }

		/// <summary>
		/// Artikelnummern-Komplex.
		/// </summary>
		tmpArtNumber ArticleNumber { get; }

		/// <summary>
		/// Positionsanzahl.
		/// </summary>
		double Quantity { get; }

		/// <summary>
		/// Einheit.
		/// </summary>
		string Unit { get; }

		/// <summary>
		/// Flag für Alternativerzeugnis.
		/// </summary>
		bool IsAlternative { get; }

		/// <summary>
		/// Flag für Benutzerprodukt.
		/// </summary>
		bool IsUserArticle { get; }

		/// <summary>
		/// Ausstattungsmerkmale (Liste) zur Position.
		/// </summary>
		tmpArtOption[] ArtOptions { get; }

		/// <summary>
		/// Preise zur Position.
		/// </summary>
		tmpArtPricing ArtPricing { get; }

		/// <summary>
		/// Artikelposition zugeordnetes Bild.
		/// </summary>
		byte[] Image { get; }
	}
}

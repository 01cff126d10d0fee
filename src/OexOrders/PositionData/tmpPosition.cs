namespace RenraDex.OexOrders.PositionData
{
	using RenraDex.OexOrders.Pricing;

	/// <summary>
	/// Positionstypen-Enum.
	/// </summary>
	enum tmpPositionType
	{
		/// <summary>
		/// Type names the wrapper that owns the position: tmpArticle, tmpFolder, tmpTextPos or
		/// tmpDummy, each exposing it as PositionInterface. tmpPositionList counts each kind.
		/// </summary>
		Article,
		Folder,
		TextPos,
		Dummy
	}

	/// <summary>
	/// Positionssuperklasse.
	/// </summary>
	interface tmpPosition
	{
		/// <summary>
		/// Positionsliste.
		/// </summary>
		tmpPositionList PositionList { get; }

		/// <summary>
		/// Positionsnummer.
		/// </summary>
		string PositionNumber { get; }

		/// <summary>
		/// Übergeordnete Position (Ordner).
		/// </summary>
		tmpPosition Parent { get; }

		/// <summary>
		/// Untergeordnete Positionen (Array).
		/// </summary>
		tmpPosition[] Children { get; }

		/// <summary>
		/// Schnappschusshaltung: Positionstypen-Enum.
		/// </summary>
		tmpPositionType Type { get; }

		/// <summary>
		/// Texte zur Position.
		/// </summary>
		tmpArtTexts PositionTexts { get; }
	}
}

namespace RenraDex.OexOrders.PositionData
{
	using System;

	/// <summary>
	/// TempOrder- Warenkorb-Artikelliste.
	/// </summary>
	interface tmpPositionList
	{
		/// <summary>
		/// ID der Positionsliste.
		/// </summary>
		Guid PosListID { get; }

		/// <summary>
		/// Artikelpositionen-Table (alle Artikelpositionen der Liste).
		/// </summary>
		/// <returns>Table.</returns>
		tmpPosition[] GetArtPosTable();

		/// <summary>
		/// Wurzelposition-Referenz.
		/// </summary>
		tmpPosition RootPosition { get; }

		/// <summary>
		/// Anzahl von Artikelpositionen in der Liste.
		/// </summary>
		uint NumArticles { get; }

		/// <summary>
		/// Anzahl von Ordnerpositionen in der Liste.
		/// </summary>
		uint NumFolders { get; }

		/// <summary>
		/// Anzahl von Dummypositionen in der Liste.
		/// </summary>
		uint NumDummies { get; }

		/// <summary>
		/// Anzahl von Textpositionen in der Liste.
		/// </summary>
		uint NumTextPos { get; }
	}
}

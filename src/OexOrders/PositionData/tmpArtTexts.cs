namespace RenraDex.OexOrders.PositionData
{
	/// <summary>
	/// Haltungstyp zu Textinformationen einer Position.
	/// </summary>
	interface tmpArtTextEntry
	{
		/// <summary>
		/// Abgelegte Textausgabe (Zeilenweise belegt).
		/// </summary>
		string[] Lines { get; }

		/// <summary>
		/// Textausgabe mit begrenzter Zeilenlänge.
		/// </summary>
		/// <param name="p_maxlen">Maximale Länge der einzelnen Textzeilen.</param>
		/// <returns>Aus einzelnen Textzeilen zusammengesetztes Ausgabefeld.</returns>
		string[] GetLines(int p_maxlen);
	}

	/// <summary>
	/// Haltungstyp zu Textinformationen einer Position (Haupttextpositionen).
	/// </summary>
	interface tmpArtTexts
	{
		/// <summary>
		/// Four text slots per position. GetLines(p_maxlen) returns an entry's text with each line
		/// limited to that length.
		/// </summary>
		tmpArtTextEntry Short { get; }
		tmpArtTextEntry Long { get; }
		tmpArtTextEntry Add { get; }
		tmpArtTextEntry Special { get; }
	}
}

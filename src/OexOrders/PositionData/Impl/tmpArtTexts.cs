namespace RenraDex.OexOrders.PositionData.Impl
{
	/// <summary>
	/// Haltungstyp zu Textinformationen einer Position.
	/// </summary>
	interface tmpArtTextEntry_ : tmpArtTextEntry
	{
		/// <summary>
		/// Text is built up through Append. Clear empties the entry before refilling.
		/// </summary>
		void Clear();
		void Append(string p_str);
	}

	/// <summary>
	/// Haltungstyp zu Textinformationen einer Position (Haupttextpositionen).
	/// </summary>
	interface tmpArtTexts_ : tmpArtTexts
	{
		void Clear();

		/// <summary>
		/// Writable counterparts of Short, Long, Add and Special.
		/// </summary>
		tmpArtTextEntry_ Short_ { get; }
		tmpArtTextEntry_ Long_ { get; }
		tmpArtTextEntry_ Add_ { get; }
		tmpArtTextEntry_ Special_ { get; }
	}
}

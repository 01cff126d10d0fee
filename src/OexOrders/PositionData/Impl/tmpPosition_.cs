namespace RenraDex.OexOrders.PositionData.Impl
{
	/// <summary>
	/// Positionssuperklasse.
	/// </summary>
	interface tmpPosition_ : tmpPosition
	{
		/// <summary>
		/// Untergeordnete Position hinzufügen.
		/// </summary>
		/// <param name="p_pos">Unterzuordnende Position.</param>
		void AddChildPosition(tmpPosition_ p_pos);

		/// <summary>
		/// Unterpositionsbereich leeren.
		/// </summary>
		void ClearChildPositions();

		/// <summary>
		/// Positionsliste.
		/// </summary>
		tmpPositionList_ PositionList_ { get; }

		/// <summary>
		/// Untergeordnete Positionen.
		/// </summary>
		tmpPosition_[] Children_ { get; }
	
		/// <summary>
		/// Übergeordnete Position.
		/// </summary>
		tmpPosition_ Parent_ { get; set; }

		/// <summary>
		/// ItemID im Warenkorb.
		/// </summary>
		string BasketItemId_ { get; set; }

		/// <summary>
		/// ItemID in der View.
		/// </summary>
		string ViewItemId_ { get; set; }

		/// <summary>
		/// View-Kontext.
		/// </summary>
		string ViewId_ { get; set; }

		/// <summary>
		/// Flag zur Indikation benutzerdefinierter Positionen.
		/// </summary>
		bool UserDefinedFlag_ { get; set; }

		/// <summary>
		/// Benutzerindex.
		/// </summary>
		uint UserIdx_ { get; set; }

		/// <summary>
		/// Texte zur Position.
		/// </summary>
		tmpArtTexts_ PositionTexts_ { get; }
	}
}

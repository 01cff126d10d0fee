namespace RenraDex.OexOrders
{
	/// <summary>
	/// Konstanten zum Aktivieren/Deaktivieren von Erweiterungen der OEX-Erstellung.
	/// </summary>
	enum OexCustomization
	{
		/// <summary>
		/// Standard OEX.
		/// </summary>
		StandardOEX =	0x0000,
	}
}

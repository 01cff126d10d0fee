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
		/// <summary>
		/// Customization that removes the standard logo from the settings dialog.
		/// </summary>
		Calbevo0_CustomLogo =	0x0001,
	}
}

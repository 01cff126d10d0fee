namespace RenraDex.OexOrders
{
	/// <summary>
	/// OEX-Spezifikationsversionen-Identifikation.
	/// </summary>
	public enum SpecVersionID
	{
		/// <summary>
		/// 1.0.1	 Bundle:  7 (Enth. 6FF)  vmn/vmj: 0x00000001 0x00000000 Zeitlinie: 10.Aug.2004 - 16.Mai.2005
		/// </summary>
		v1_0_1,

		/// <summary>
		/// 1.1.0	 Bundle:	8			vmn/vmj: 0x00000000 0x00000001
		/// </summary>
		v1_1_0,

		/// <summary>
		/// 1.1.1	 Bundle:	?			vmn/vmj: 0x00000001 0x00000001	7.2
		/// </summary>
		v1_1_1,

		/// <summary>
		/// 2.0.0	 Bundle: 10			// vmn/vmj: 0x00000000 0x00000002  Zeitlinie: 16.Mai.2005 - 23.Aug.2006
		/// </summary>
		v2_0_0,

		/// <summary>
		/// 2.1.0	  Bundle: 12			// vmn/vmj: 0x00000001 0x00000002
		/// </summary>
		v2_1_0,

		/// <summary>
		/// Nachfolger der Spezifikation 2.1.0
		/// Bundle: 13					// vmn/vmj: 0x00000002 0x00000002
		/// </summary>
		v2_1_0_plus	
	}
}

namespace RenraDex.OexOrders
{
    using EAICOM;

	/// <summary>
	/// OEX-Export-Funktionalität.
	/// </summary>
	public interface OexExport
	{
		/// <summary>
		/// Beginne OEX-Export.
		/// </summary>
		/// <param name="p_oexparams">Export-Konfiguration.</param>
		/// <returns>Ergebnisobjekt.</returns>
		OexExportResults Start(OexExportParams p_oexparams);
	}
}

namespace RenraDex.OexOrders
{
    using EAICOM;
    using RenraDex.OexOrders.Config;

	/// <summary>
	/// Aktuelle Parameterkonfiguration des OexExport-Objekts.
	/// </summary>
	public interface OexExportParams
	{
		/// <summary>
		/// Flag zur Interaktion mit dem Benutzer.
		/// </summary>
		bool Interactive { get; set; }

		/// <summary>
		/// Aktuelle Filterung der auszugebenden Toplevel-Items (View-/Artikel-/Benutzerfilterung).
		/// </summary>
		ViewItemFilterConfig ExportFilter { get; }

		/// <summary>
		/// Aktuelle Export-Konfiguration (Umsetzung genau der Registry-Werte).
		/// </summary>
		RegistrySettings RegSettings { get; }
	}
}

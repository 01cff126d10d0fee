namespace RenraDex.OexOrders.ProjectData.VendorDB
{
	using System;

	/// <summary>
	/// Vorlagenmetainformations-Datenbanktyp; darzustellende Operationen/Aktionen
	/// bzgl. VendorDBs.
	/// </summary>
	interface IVendorDB : IDisposable
	{
		/// <summary>
		/// DB-Datei zum Lesen öffnen.
		/// </summary>
		/// <returns>Erfolgsstatus.</returns>
		bool Open				();

		/// <summary>
		/// DB-Datei schließen.
		/// </summary>
		void Close				();

		/// <summary>
		/// DB-Datei-Format-Version abfragen.
		/// </summary>
		/// <returns></returns>
		string GetVersionString	();

		/// <summary>
		/// Informationen über einen Hersteller abfragen.
		/// </summary>
		/// <param name="p_manid">Hersteller-ID des Anbieters</param>
		/// <returns>Metadaten des Anbieters</returns>
		tmpVendorEntry GetDataSet	(string p_manid);

		/// <summary>
		/// Informationen über alle in der DB vermerkten Anbieter
		/// abfragen.
		/// </summary>
		/// <returns>Metadaten aller eingetragenen Anbieter.</returns>
		tmpVendorEntry[] GetAllDataSets();

		/// <summary>
		/// Eintrag in DB-Datei aktualisieren.
		/// </summary>
		/// <param name="p_ventry">Zu aktualisierender Eintrag.</param>
		/// <returns>Erfolgsstatus.</returns>
		bool UpdateDataSet		(tmpVendorEntry p_ventry);

		/// <summary>
		/// Datenbank komplett aktualisieren.
		/// </summary>
		/// <param name="p_ventries">Zu aktualisierende Einträge.</param>
		/// <returns>Erfolgsstatus.</returns>
		bool UpdateDataSets		(tmpVendorEntry[] p_ventries);
	}
}

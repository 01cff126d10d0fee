namespace RenraDex.OexOrders
{
    using System;
    using EAICOM;

	/// <summary>
	/// Verlauf des Exports (je Vorlage).
	/// </summary>
	public enum OexExportResultEntryState
	{
		/// <summary>
		/// Exportvorgang beginnt.
		/// </summary>
		Initialization,

		/// <summary>
		/// XML wurde gebildet (Validierung möglicherweise noch nicht angestoßen).
		/// </summary>
		XmlDocCreated,

		/// <summary>
		/// XML-Validierung gegen Schema wurde durchgeführt.
		/// </summary>
		XmlDocValidated,

		/// <summary>
		/// Ausgabe-Pfad wurde ermittelt.
		/// </summary>
		PathDetermined,

		/// <summary>
		/// Export-XML-Dokument wurde geschrieben.
		/// </summary>
		XmlDocSaved
	}

	/// <summary>
	/// Verlaufseintrag des Exports.
	/// </summary>
	public interface OexExportResultEntry
	{
		/// <summary>
		/// Hersteller-ID der Vorlage (nicht validiert).
		/// </summary>
		string ManID { get; }

		/// <summary>
		/// Herstellername der Vorlage (nicht validiert).
		/// </summary>
		string ManName { get; }

		/// <summary>
		/// Flag eines gelungenen Exports.
		/// </summary>
		bool Validated { get; }

		/// <summary>
		/// Begin des Exports.
		/// </summary>
		DateTime TimeBegin { get; }

		/// <summary>
		/// Export-Zustand (Vorlage).
		/// </summary>
		OexExportResultEntryState StateCode { get; }

		/// <summary>
		/// Per-Man-Export-Flag zur Zeit des Exports.
		/// </summary>
		bool MultiFileExport { get; }

		/// <summary>
		/// Gibt als Zeichenkette den Dateipfad zum Export-XML-Dokument zurück.
		/// </summary>
		string FilePath { get; }

		/// <summary>
		/// Flag eines aufgetretenen Fehlers (Vorlage).
		/// </summary>
		bool ExOccured { get; }

		/// <summary>
		/// Bereitgestellte Fehlerinformationen.
		/// </summary>
		ExceptionInformation ExInfo { get; }

		/// <summary>
		/// Falls vorhanden, Validierungsausgabe des .NET-XmlValidators.
		/// </summary>
		string ValidationMsg { get; }

		/// <summary>
		/// Ausgabe der Logeinträge des XML-Validators.
		/// </summary>
		string[] OexDocLog { get; }

		/// <summary>
		/// [Debug] Textausgabe der Instanz.
		/// </summary>
		/// <returns></returns>
		string ToString();
	}
}

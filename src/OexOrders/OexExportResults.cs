namespace RenraDex.OexOrders
{
    using System;
    using EAICOM;

	/// <summary>
	/// Exportverlauf insgesamt:
	/// - Exporterfolg bereits vor Iterierung über die ausgewählten Vorlagen
	/// - Fatale Fehler
	/// - Aktueller Export-Zustand (global)
	/// - Gesamtbeginn der Exportabwicklung
	/// - Exportende (aller Vorlagen)
	/// - Gesamtzahl der Vorlagen
	/// </summary>
	public enum OexExportResultsState
	{
		/// <summary>
		/// Anfangsstatus initialisiert, jedoch noch nicht geprüft.
		/// </summary>
		Initialization,

		/// <summary>
		/// Export bereits vor Iterierung über die Vorlagen unmöglich.
		/// </summary>
		ExportNotPossible,

		/// <summary>
		/// Export vom Benutzer abgebrochen.
		/// </summary>
		UserAbort,

		/// <summary>
		/// Export über alle Vorlagen vollständig abgeschlossen (ohne fatalen Fehler).
		/// </summary>
		FinishedCompletely
	}

	/// <summary>
	/// Verlauf des Exports.
	/// </summary>
	public interface OexExportResults
	{
		/// <summary>
		/// Aktueller Zähler für zu exportierende Vorlagen.
		/// </summary>
		int TotalCount { get; }

		/// <summary>
		/// Begin des Exports.
		/// </summary>
		DateTime TimeStart { get; }

		/// <summary>
		/// Ende des Exports.
		/// </summary>
		DateTime TimeEnd { get; }
		
		/// <summary>
		/// Export-Zustand (allgemein).
		/// </summary>
		OexExportResultsState StateCode { get; }

		/// <summary>
		/// Vorgehängter Export-Meldungstext (allgemeiner Export-Zustand).
		/// </summary>
		string ResultMsg { get; }

		/// <summary>
		/// Ergebnislisten-Array.
		/// </summary>
		OexExportResultEntry[] ResultEntries { get; }

		/// <summary>
		/// Anzahl von Vorlagen ohne Fehler und Warnungen.
		/// </summary>
		int SucceedCount_Faultless { get; }

		/// <summary>
		/// Anzahl von Vorlagen mit Warnungen und kompletten Dokumenten.
		/// </summary>
		int SucceedCount_WithWarnings { get; }

		/// <summary>
		/// Anzahl erfolgreich validierter Export-Dokumente (Gesamt).
		/// </summary>
		int SucceedCount { get; }

		/// <summary>
		/// Anzahl von Vorlagen ohne einwandfreie Dokumenterzeugung.
		/// </summary>
		int FailCount { get; }

		/// <summary>
		/// Schnappschuß vom aktuellen Export-Modus (Vorlagenbezogen).
		/// </summary>
		bool MultiFileExport { get; }

		/// <summary>
		/// Fehlschlags-Liste.
		/// </summary>
		OexExportResultEntry[] FailList { get; }

		/// <summary>
		/// Erfolgs-Liste.
		/// </summary>
		OexExportResultEntry[] SucceedList { get; }

		/// <summary>
		/// Erfolgs-Liste ohne Warnungen.
		/// </summary>
		OexExportResultEntry[] SucceedList_Faultless { get; }

		/// <summary>
		/// Erfolgs-Liste mit Warnungen.
		/// </summary>
		OexExportResultEntry[] SucceedList_WithWarnings { get; }

		/// <summary>
		/// Flag.
		/// </summary>
		bool ExOccured { get; }

		/// <summary>
		/// Bereitgestellte Fehlerinformationen.
		/// </summary>
		ExceptionInformation ExInfo { get; }
	}
}

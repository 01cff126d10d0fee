namespace RenraDex.OexOrders.Config
{
    using System;
    using EAICOM;
	using Microsoft.Win32;

	/// <summary>
	/// Persistenz der Exporteinstellungen.
	/// </summary>
	public interface RegistrySettings
	{
		/// <summary>
		/// Anzuwendende OEX-Spezifikations-Version.
		/// </summary>
		OexOrdersSpecVersion SpecVersion { get; set; }

		/// <summary>
		/// Minimale Struktur exportieren?
		/// </summary>
		bool ExportMinStructure { get; set; }

		/// <summary>
		/// Exportdateien je Hersteller erzeugen?
		/// </summary>
		bool ExportPerMan { get; set; }
		
		/// <summary>
		/// Exportstruktur?
		/// </summary>
		bool ExportStructure { get; set; }

		/// <summary>
		/// Welcher Exportpfad?
		/// </summary>
		string DefExportPath { get; set; }

		/// <summary>
		/// Default-Pfad zur Exportausgabe verwenden?
		/// </summary>
		bool UseDefExpPath { get; set; }

		/// <summary>
		/// Exportvalidierung?
		/// </summary>
		bool ValidateXml { get; set; }

		/// <summary>
		/// Testübertragungsmodus?
		/// </summary>
		bool TestTransferMode { get; set; }

		/// <summary>
		/// Generierte Bilder exportieren?
		/// </summary>
		bool ExportGeneratedImages { get; set; }

		/// <summary>
		/// Headerbezogene Pricing-Konfiguration?
		/// </summary>
		HeaderPricingConfig HeaderPricingCfg { get; }

		/// <summary>
		/// Positionsbezogene Pricing-Konfiguration?
		/// </summary>
		ItemPricingConfig ItemPricingCfg { get; }
			
		// ---

		/// <summary>
		/// Aus Registry lesen.
		/// </summary>
		/// <returns>Erfolgsstatus.</returns>
		bool ReadFromRegistry();

		/// <summary>
		/// In Registry schreiben.
		/// </summary>
		/// <returns>Erfolgsstatus.</returns>
		bool WriteToRegistry();
	}
}

namespace RenraDex.OexOrders.Config
{
	/// <summary>
	/// Konfigurationsobjekt für Preisdaten-Export auf Header-Ebene.
	/// </summary>
	public interface HeaderPricingConfig
	{
		/// <summary>
		/// Allgemeines Änderungs(-Flag).
		/// </summary>
		bool Changed { get; }

		/// <summary>
		/// EK / Bruttopreis.
		/// </summary>
		bool ExportPurchaseGrossPrice { get; set; }

		/// <summary>
		/// EK / Netto- / Kalkulationspreis.
		/// </summary>
		bool ExportPurchaseNetPrice { get; set; }


		/// <summary>
		/// VK / Bruttopreis.
		/// </summary>
		bool ExportSalesGrossPrice { get; set; }

		/// <summary>
		/// VK / Netto- / Calculationspreis.
		/// </summary>
		bool ExportSalesNetPrice { get; set; }


		/// <summary>
		/// Modus für Export der Rabatte auf Header-Ebene.
		/// </summary>
		DiscountExportMode HeaderDiscountExportMode { get; set; }

		/// <summary>
		/// Header-Rabatte exportieren.
		/// </summary>
		bool ExportHeaderDiscounts { get; set; }

		/// <summary>
		/// Header / Netto- / Kalkulationspreis.
		/// </summary>
		bool ExportHeaderNetPrice { get; set; }

		/// <summary>
		/// Strenge Validierung.
		/// </summary>
		bool RestrictiveValidation { get; set; }

		/// <summary>
		/// Validiere interne Konsistenz.
		/// </summary>
		/// <returns>Konsistenz oder nicht.</returns>
		bool Validate();

		// ---

		/// <summary>
		/// Bestimmte Konfigurationswerte von der Itempricing-Konfiguration
		/// an die Header-Konfig zuweisen.
		/// </summary>
		/// <param name="p_ipcfg">Ausgangskonfigurationsobjekt für ItemPricing.</param>
		void ApplyFromItemPricingCfg(ItemPricingConfig p_ipcfg);

		/// <summary>
		/// Inhalt von anderer HeaderPricingConfig-Instanz übernehmen.
		/// </summary>
		/// <param name="p_hpcfg">Quellobjekt.</param>
		void SetContentFrom(HeaderPricingConfig p_hpcfg);
		
		/// <summary>
		/// Preset (DEF) wählen.
		/// </summary>
		void ApplyPreset_Default();

		/// <summary>
		/// Preset (All) wählen.
		/// </summary>
		void ApplyPreset_Completely();

		/// <summary>
		/// Preset (Nix) wählen.
		/// </summary>
		void ApplyPreset_Nothing();
	}
}

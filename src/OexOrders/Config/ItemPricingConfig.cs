namespace RenraDex.OexOrders.Config
{
	/// <summary>
	/// Konfigurationsobjekt für Preisdaten-Export.
	/// </summary>
	public interface ItemPricingConfig
	{
		/// <summary>
		/// Allgemeines Änderungs(-Flag).
		/// </summary>
		bool Changed { get; }

		/// <summary>
		/// Detailliertheit des Export (Bereitstellung von Einzelpreisen, Gesamtpreisen, Beide).
		/// </summary>
		PricingExportDetails DetailLevel { get; set; }

		/// <summary>
		/// EK / Bruttopreis.
		/// </summary>
		bool ExportPurchaseGrossPrice { get; set; }

		/// <summary>
		/// Modus für Export der Einkaufsrabatte.
		/// </summary>
		DiscountExportMode PurchaseDiscountExportMode { get; set; }

		/// <summary>
		/// EK / Rabatte exportieren.
		/// </summary>
		bool ExportPurchaseDiscounts { get; set; }

		/// <summary>
		/// EK / Netto- / Kalkulationspreis.
		/// </summary>
		bool ExportPurchaseNetPrice { get; set; }


		/// <summary>
		/// VK / Bruttopreis.
		/// </summary>
		bool ExportSalesGrossPrice { get; set; }

		/// <summary>
		/// Modus für Export der Verkaufsrabatte.
		/// </summary>
		DiscountExportMode SalesDiscountExportMode { get; set; }

		/// <summary>
		/// VK / Rabatte exportieren.
		/// </summary>
		bool ExportSalesDiscounts { get; set; }

		/// <summary>
		/// VK / Netto- / Calculationspreis.
		/// </summary>
		bool ExportSalesNetPrice { get; set; }


		/// <summary>
		/// Artikel-MwSt (VAT) exportieren.
		/// </summary>
		bool ExportVAT { get; set; }


		/// <summary>
		/// Strenge Validierung.
		/// </summary>
		bool RestrictiveValidation { get; set; }

		/// <summary>
		/// Validiere interne Konsistenz.
		/// </summary>
		/// <returns>Konsistenz oder nicht.</returns>
		bool Validate();


		/// <summary>
		/// Preset (DEF) wählen.
		/// </summary>
		void ApplyPreset_Default();

		/// <summary>
		/// Preset (All) wählen (Einkauf + Verkauf).
		/// </summary>
		void ApplyPreset_Completely();

		/// <summary>
		/// Preset wählen (nur Einkauf).
		/// </summary>
		void ApplyPreset_PurchaseOnly();

		/// <summary>
		/// Preset wählen (nur Verkauf).
		/// </summary>
		void ApplyPreset_SalesOnly();

		/// <summary>
		/// Preset (Nix) wählen.
		/// </summary>
		void ApplyPreset_Nothing();

		/// <summary>
		/// Inhalt von anderer ItemPricingConfig-Instanz übernehmen.
		/// </summary>
		/// <param name="p_ipcfg">Quellobjekt.</param>
		void SetContentFrom(ItemPricingConfig p_ipcfg);
	}
}

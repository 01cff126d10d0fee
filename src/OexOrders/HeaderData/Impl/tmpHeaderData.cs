/*
 * Extends the read-only header snapshot interfaces with writable counterparts used to fill them.
 * Language, currency and number become set-only, pricing and text sub-objects are typed as their
 * writable variants, and the read side's arrays appear here as mutable Lists.
 */
namespace RenraDex.OexOrders.HeaderData.Impl
{
    using System.Collections.Generic;
	using RenraDex.OexOrders.Pricing;
	using RenraDex.OexOrders.Pricing.Impl;

	/// <summary>
	/// Interner Haltungstyp der Header-Daten.
	/// </summary>
	interface tmpHeaderData_ : tmpHeaderData
	{
		tmpHeaderPricing_ ProjPricing_	{ get; }
		tmpHeaderTexts_	ProjTexts_		{ get; }
		/// <summary>
		/// Write-only; the values are read back through ProjLanguage, ProjCurrency and ProjNumber
		/// of tmpHeaderData.
		/// </summary>
		string ProjLanguage_			{ set; }
		string ProjCurrency_			{ set; }
		string ProjNumber_				{ set; }
	}

	/// <summary>
	/// Schnappschusshaltung: Header-Pricing-Data.
	/// </summary>
	interface tmpHeaderPricing_ : tmpHeaderPricing
	{
		tmpDiscountSubTotal_ CreateNewDiscountSubTotal	();

		tmpPriceComponent_ PurchaseGrossPrice_			{ get; }
		tmpPriceComponent_ PurchaseDiscount_			{ get; }
		tmpPriceComponent_ PurchaseNetPrice_			{ get; }
		tmpPriceComponent_ SalesGrossPrice_				{ get; }
		tmpPriceComponent_ SalesDiscount_				{ get; }
		tmpPriceComponent_ SalesNetPrice_				{ get; }

		/// <summary>
		/// Mutable List behind the read side's HeaderDiscountSubTotalList array.
		/// </summary>
		List<tmpDiscountSubTotal_> HeaderDiscountSubTotalList_ { get; }

		tmpPriceComponent_ HeaderTotalNetPrice_			{ get; }
	}

	/// <summary>
	/// Header-Text-Container-Klasse.
	/// </summary>
	interface tmpHeaderTexts_ : tmpHeaderTexts
	{
		List<string> CommonHeaderText_					{ get; }
	}
}

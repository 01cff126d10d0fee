/*
 * Read-only header snapshot for an export: project language, currency and number, common header
 * texts, and header pricing. The pricing holds purchase and sales gross, discount and net prices,
 * discount subtotals and a header total net price; filling goes through the underscore-suffixed
 * Impl interfaces.
 */
namespace RenraDex.OexOrders.HeaderData
{
    using NLog;
    using RenraDex.OexOrders.Pricing;

	/// <summary>
	/// Schnappschusshaltung der Header-Daten.
	/// </summary>
	interface tmpHeaderData
	{
		tmpHeaderPricing ProjPricing { get; }
		tmpHeaderTexts ProjTexts { get; }
		string ProjLanguage { get; }
		string ProjCurrency { get; }
		string ProjNumber { get; }
	}

	/// <summary>
	/// Schnappschusshaltung: Header-Pricing-Data.
	/// </summary>
	interface tmpHeaderPricing
	{
		tmpPriceComponent PurchaseGrossPrice { get; }
		tmpPriceComponent PurchaseDiscount { get; }
		tmpPriceComponent PurchaseNetPrice { get; }
		tmpPriceComponent SalesGrossPrice { get; }
		tmpPriceComponent SalesDiscount { get; }
		tmpPriceComponent SalesNetPrice { get; }
		/// <summary>
		/// Exposed as an array here; the writable side keeps a List.
		/// </summary>
		tmpDiscountSubTotal[] HeaderDiscountSubTotalList { get; }
		tmpPriceComponent HeaderTotalNetPrice { get; }
	}

	/// <summary>
	/// Header-Text-Container-Klasse.
	/// </summary>
	interface tmpHeaderTexts
	{
		string[] CommonHeaderText { get; }
	}
}

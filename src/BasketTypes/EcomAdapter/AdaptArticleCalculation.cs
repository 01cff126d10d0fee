namespace RenraDex.BasketTypes.EcomAdapter
{
    using EAICOM;

	/// <summary>
	/// Nicht-öffentliche Schnittstelle für den EcomAdapter-Wrapper
	/// zur Ermittlung der Artikel-Kalkulation
	/// </summary>
	internal interface AdaptArticleCalculation
	{
		/// <summary>
		/// Die Werte sind Alternativwerte
		/// </summary>
		bool AlternativePosition { get; }

		// vorbestimmter Preis

		object	GetPurchasePrice	();
		/// <summary>
		/// All three prices and VAT come back as object, so callers must check the runtime type
		/// before converting.
		/// </summary>
		object	GetSalesPrice		();
		object GetNetPrice			();
		object GetVAT				();

		// Rabatte gesamt

		int NumVendorDiscounts		{ get; }

		/// <summary>
		/// Flag, value and label take the same index, so one pIdx describes one vendor discount.
		/// </summary>
		bool IsVendorDiscountIncremental(int pIdx);
		object GetVendorDiscount		(int pIdx);
		string GetVendorDiscountLabel	(int pIdx);

		// Rabatte angewendet

		int NumDiscounts		{ get; }

		bool IsDiscountIncremental	(int pIdx);
		object GetDiscount			(int pIdx);
		string GetDiscountLabel		(int pIdx);

		// Zuschläge angewendet

		int NumAddCharges		{ get; }

		bool IsAddChargeIncremental	(int pIdx);
		object GetAddCharge			(int pIdx);
		string GetAddChargeLabel	(int pIdx);
	}
}

namespace RenraDex.BasketTypes.EcomAdapter
{
    using EAICOM;

	/// <summary>
	/// Nicht-öffentliche Schnittstelle für den EcomAdapter-Wrapper
	/// zur Ermittlung der Artikel-Kalkulation
	/// Sonderfall für COAST CALC
	/// </summary>
	internal interface AdaptArticleCalculation2 : AdaptArticleCalculation
	{
		/// <summary>
		/// Unlike the base getters, this returns a typed CalcItem, not object.
		/// </summary>
		CalcItem GetGrossPurchasePrice ();
	}
}

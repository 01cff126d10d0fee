/*
 * Writable VAT container: set the percentage and fill the single and total amounts.
 */
namespace RenraDex.OexOrders.Pricing.Impl
{
	/// <summary>
	/// MwSt-Containertyp.
	/// </summary>
	interface tmpVAT_ : tmpVAT
	{
		decimal Percentage_ { set; }

		tmpPriceComponent_ Single_ { get; }
		tmpPriceComponent_ Total_ { get; }
	}
}

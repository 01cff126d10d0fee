/*
 * Read-only VAT data: a decimal percentage plus single and total amount components.
 */
namespace RenraDex.OexOrders.Pricing
{
	/// <summary>
	/// MwSt.-Angaben.
	/// </summary>
	interface tmpVAT
	{
		decimal Percentage { get; }

		tmpPriceComponent Single { get; }
		tmpPriceComponent Total { get; }
	}
}

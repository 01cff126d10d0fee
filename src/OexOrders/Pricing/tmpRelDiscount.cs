/*
 * Read-only percentage discount with a visibility flag, a decimal percentage, single and total
 * amounts, and a label.
 */
namespace RenraDex.OexOrders.Pricing
{
    using System;

	/// <summary>
	/// Prozentrabatt-Tupel.
	/// </summary>
	interface tmpRelDiscount
	{
		bool Visible { get; }

		decimal Percentage { get; }

		tmpPriceComponent Single { get; }
		tmpPriceComponent Total { get; }

		string Label { get; }
	}
}

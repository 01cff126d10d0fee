/*
 * Writable percentage discount: visibility, percentage and label are set-only, while single and
 * total amounts are writable components.
 */
namespace RenraDex.OexOrders.Pricing.Impl
{
	/// <summary>
	/// Relative Rabatte.
	/// </summary>
	interface tmpRelDiscount_ : tmpRelDiscount
	{
		bool Visible_ { set; }

		decimal Percentage_ { set; }

		tmpPriceComponent_ Single_ { get; }
		tmpPriceComponent_ Total_ { get; }

		string Label_ { set; }
	}
}

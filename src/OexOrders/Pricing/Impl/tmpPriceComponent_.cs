/*
 * Writable price component: currency and decimal amount are set here, read through
 * tmpPriceComponent.
 */
namespace RenraDex.OexOrders.Pricing.Impl
{
	/// <summary>
	/// Basispreishaltungstyp.
	/// </summary>
	interface tmpPriceComponent_ : tmpPriceComponent
	{
		string Currency_ { set; }
		decimal Value_ { set; }
	}
}

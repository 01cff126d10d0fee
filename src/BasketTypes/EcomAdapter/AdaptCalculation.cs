namespace RenraDex.BasketTypes.EcomAdapter
{
	/// <summary>
	/// Non-public interface of the EcomAdapter wrapper of a calculation.
	/// </summary>
	internal interface AdaptCalculation
	{
	}
}

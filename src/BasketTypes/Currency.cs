/*
 * Represents a monetary amount with its currency name, built empty or from a [value, name] object
 * array.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace RenraDex.BasketTypes
{
	internal class Currency
	{
		# region Member Variables
		public decimal Value;
		public string Name;
		#endregion

		#region Constructors
		public Currency()
		{
			this.Value = new decimal(); // decimal is a strict type so no null
			this.Name = string.Empty;
		}
		public Currency(object[] p_currency)
		{
			if(p_currency == null)
			{
				throw new ArgumentNullException();
			}
			// Element 0 must be a boxed decimal; a boxed double or int throws InvalidCastException
			// on unboxing.
			this.Value = (decimal)p_currency[0];
			this.Name = (string)p_currency[1];
		}
		#endregion
	}
}

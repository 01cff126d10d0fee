/*
 * Stores one price amount as a decimal value with a currency string, starting at zero with an
 * empty currency. Both are set through write-only properties and read through the read-only
 * interface, and the copy factory takes both from another component.
 */
using System;

using NLog;


namespace RenraDex.OexOrders.Pricing.Impl
{
	/// <summary>
	/// tmpPriceComponentClass class implements the tmpPriceComponent_ interface.
	/// </summary>
	internal class tmpPriceComponentClass : tmpPriceComponent_, tmpPriceComponent
	{
		#region Data members.
		private decimal			m_value;
		private string			m_currency;
		#endregion


		#region Constructors, destructor, initialization etc.
		private tmpPriceComponentClass()
		{
			m_value = 0.0M;
			m_currency = string.Empty;
		}


		/// <summary>
		/// A null source throws ArgumentNullException; the currency is copied as it is, null
		/// included.
		/// </summary>
		private tmpPriceComponentClass(tmpPriceComponent p_pc)
		{
			if (null == p_pc)
				throw new ArgumentNullException("p_pc");

			m_value = p_pc.Value;
			m_currency = p_pc.Currency;
		}


		public static tmpPriceComponent_ CreateNewInstance()
		{
			return new tmpPriceComponentClass();
		}
		

		public static tmpPriceComponent_ CreateNewInstance(tmpPriceComponent p_pc)
		{
			return new tmpPriceComponentClass(p_pc);
		}
		#endregion

		
		#region Object properties.
		/// <summary>
		/// There is no range check: negative values are stored unchanged.
		/// </summary>
		public decimal Value_
		{
			set { m_value = value; }
		}


		public string Currency_
		{
			set { m_currency = value; }
		}

		
		public decimal Value
		{
			get { return m_value; }
		}
	
	
		public string Currency
		{
			get { return m_currency; }
		}
		#endregion
	}
}

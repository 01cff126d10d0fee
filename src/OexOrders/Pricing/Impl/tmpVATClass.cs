/*
 * Holds VAT data as a percentage plus single and total amounts, each amount an owned price
 * component. It starts at zero or copies another VAT object and rebuilds its components. The
 * percentage is set through Percentage_, and the amounts by editing the components returned by
 * Single_ and Total_.
 */
using System;
using System.Linq;

using NLog;

using RenraDex;

namespace RenraDex.OexOrders.Pricing.Impl
{
	/// <summary>
	/// tmpVATClass class implements the tmpVAT_ interface.
	/// </summary>
	internal class tmpVATClass : tmpVAT_, tmpVAT
	{
		#region Data members.
		/// <summary>
		/// With no access modifier these fields are private, by the C# default.
		/// </summary>
		decimal				m_percentage;
		tmpPriceComponent_	m_single;
		tmpPriceComponent_	m_total;
		#endregion


		#region Constructors, destructor, initialization etc.
		private tmpVATClass()
		{
			m_percentage = 0.0M;
			m_single = tmpPriceComponentClass.CreateNewInstance();
			m_total = tmpPriceComponentClass.CreateNewInstance();
		}


		/// <summary>
		/// A null source throws ArgumentNullException before any component is copied.
		/// </summary>
		private tmpVATClass(tmpVAT p_vat)
		{
			if (null == p_vat)
				throw new ArgumentNullException("p_vat");

			m_percentage = p_vat.Percentage;
			m_single = tmpPriceComponentClass.CreateNewInstance(p_vat.Single);
			m_total = tmpPriceComponentClass.CreateNewInstance(p_vat.Total);
		}


		public static tmpVAT_ CreateNewInstance()
		{
			return new tmpVATClass();
		}
		

		public static tmpVAT_ CreateNewInstance(tmpVAT p_vat)
		{
			return new tmpVATClass(p_vat);
		}
		#endregion

		
		#region Object properties.
		/// <summary>
		/// Stored without checks; the amounts are not worked out again from it.
		/// </summary>
		public decimal Percentage_
		{
			set { m_percentage = value; }
		}
		
		
		public tmpPriceComponent_ Single_
		{
			get { return m_single; }
		}


		public tmpPriceComponent_ Total_
		{
			get { return m_total; }
		}
	
	
		public decimal Percentage
		{
			get { return m_percentage; }
		}
	

		public tmpPriceComponent Single
		{
			get { return m_single; }
		}
		
		
		public tmpPriceComponent Total
		{
			get { return m_total; }
		}
		#endregion
	}
}

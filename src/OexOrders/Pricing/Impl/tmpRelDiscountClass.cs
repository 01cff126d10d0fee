/*
 * Describes one relative discount: a visibility flag, a percentage, single and total amounts held
 * as price components, and a label. A new discount starts visible, with zero percent, zero amounts
 * and an empty label; a copy takes all five values from another discount and rebuilds the two
 * amounts. The percentage and the amounts are stored independently, and nothing here works out one
 * from the other.
 */
using System;
using System.Linq;

using NLog;
using RenraDex;


namespace RenraDex.OexOrders.Pricing.Impl
{
	/// <summary>
	/// tmpRelDiscountClass class implements the tmpRelDiscount_ interface.
	/// </summary>
	internal class tmpRelDiscountClass : tmpRelDiscount_, tmpRelDiscount
	{
		#region Data members.
		private bool			m_visible;
		private decimal			m_percentage;
		private tmpPriceComponent_	m_single;
		private tmpPriceComponent_	m_total;
		private string				m_label;
		#endregion


		#region Constructors, destructor, initialization etc.
		private tmpRelDiscountClass()
		{
			// Starts as true, so a discount counts as visible unless a caller sets Visible_ to
			// false.
			m_visible = true;
			m_percentage = 0.0M;
			m_single = tmpPriceComponentClass.CreateNewInstance();
			m_total = tmpPriceComponentClass.CreateNewInstance();
			m_label = string.Empty;
		}


		/// <summary>
		/// A null source throws ArgumentNullException; the label is copied as it is, null included.
		/// </summary>
		private tmpRelDiscountClass(tmpRelDiscount p_rd)
		{
			if (null == p_rd)
				throw new ArgumentNullException("p_rd");

			m_visible = p_rd.Visible;
			m_percentage = p_rd.Percentage;
			m_single = tmpPriceComponentClass.CreateNewInstance(p_rd.Single);
			m_total = tmpPriceComponentClass.CreateNewInstance(p_rd.Total);
			m_label = p_rd.Label;
		}


		public static tmpRelDiscount_ CreateNewInstance()
		{
			return new tmpRelDiscountClass();
		}


		public static tmpRelDiscount_ CreateNewInstance(tmpRelDiscount p_rd)
		{
			return new tmpRelDiscountClass(p_rd);
		}
		#endregion

		
		#region Object properties.
		public bool Visible_
		{
			set { m_visible = value; }
		}
		
		
		public decimal Percentage_
		{
			set { m_percentage = value; }
		}
			

		/// <summary>
		/// Returns the owned component for editing in place; there is no setter to replace it.
		/// </summary>
		public tmpPriceComponent_ Single_
		{
			get { return m_single; }
		}
		

		public tmpPriceComponent_ Total_
		{
			get { return m_total; }
		}
		
		
		public string Label_
		{
			set { m_label = value; }
		}


		public bool Visible
		{
			get { return m_visible; }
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
		
		
		public string Label
		{
			get { return m_label; }
		}
		#endregion
	}
}

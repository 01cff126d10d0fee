/*
 * Groups an article's pricing into a purchase section, a sales section and VAT data. Each part is
 * created once in a constructor, either empty or as a copy built by that part's own copy factory,
 * and stays the same object for the life of the instance. Every part can be reached twice: the
 * underscore properties for editing in place and the read-only properties, both returning the same
 * object.
 */
using System;

using NLog;

using RenraDex.OexOrders.Pricing;
using RenraDex.OexOrders.Pricing.Impl;


namespace RenraDex.OexOrders.PositionData.Impl
{
	/// <summary>
	/// tmpArtPricingClass class implements the tmpArtPricing_ interface.
	/// </summary>
	internal class tmpArtPricingClass : tmpArtPricing_, tmpArtPricing
	{
		#region Data members.
		/// <summary>
		/// Readonly: callers change pricing by editing these objects, never by replacing them.
		/// </summary>
		private readonly tmpPricingSection_			m_purchase;
		private readonly tmpPricingSection_			m_sales;
		private readonly tmpVAT_					m_vat;
		#endregion


		#region Constructors, destructor, initialization etc.
		private tmpArtPricingClass()
		{
			m_purchase = tmpPricingSectionClass.CreateNewInstance();
			m_sales = tmpPricingSectionClass.CreateNewInstance();
			m_vat = tmpVATClass.CreateNewInstance();
		}


		/// <summary>
		/// A null source throws ArgumentNullException before any part is built.
		/// </summary>
		private tmpArtPricingClass(tmpArtPricing p_ap)
		{
			if (null == p_ap)
				throw new ArgumentNullException("p_ap");

			m_purchase = tmpPricingSectionClass.CreateNewInstance(p_ap.Purchase);
			m_sales = tmpPricingSectionClass.CreateNewInstance(p_ap.Sales);
			m_vat = tmpVATClass.CreateNewInstance(p_ap.VAT);
		}
		

		public static tmpArtPricing_ CreateNewInstance()
		{
			return new tmpArtPricingClass();
		}
		

		public static tmpArtPricing_ CreateNewInstance(tmpArtPricing p_ap)
		{
			return new tmpArtPricingClass(p_ap);
		}
		#endregion

		
		#region tmpArtPricing_ methods.
		public tmpPricingSection_ Purchase_
		{
			get { return m_purchase; }
		}


		public tmpPricingSection_ Sales_
		{
			get { return m_sales; }
		}


		public tmpVAT_ VAT_
		{
			get { return m_vat; }
		}
	

		public tmpPricingSection Purchase
		{
			get { return m_purchase; }
		}
		
		
		public tmpPricingSection Sales
		{
			get { return m_sales; }
		}
	

		public tmpVAT VAT
		{
			get { return m_vat; }
		}
		#endregion
	}
}

/*
 * Holds one pricing section: an original price, a gross price entry, an ordered list of discount
 * subtotals and a net price entry. The empty constructor creates every part fresh; the copy
 * constructor rebuilds each through its copy factory and keeps the subtotals in source order.
 * Parts are edited in place through the underscore properties, with the subtotal list handed out
 * live, while DiscountSubTotalList returns an array built on each call. Nothing here works out the
 * net price from the gross price and discounts; each value is whatever callers set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NLog;

using RenraDex;


namespace RenraDex.OexOrders.Pricing.Impl
{
	/// <summary>
	/// tmpPricingSectionClass class implements the tmpPricingSection_ interface.
	/// </summary>
	internal class tmpPricingSectionClass : tmpPricingSection_, tmpPricingSection
	{
		#region Data members.
		private readonly tmpPriceComponent_				m_originalprice;
		private readonly tmpPriceEntry_					m_grossprice;
		/// <summary>
		/// Kept in the order subtotals are added; the copy constructor keeps the source order.
		/// </summary>
		private readonly List<tmpDiscountSubTotal_>		m_subtotallist;
		private readonly tmpPriceEntry_					m_netprice;
		#endregion


		#region Constructors, destructor, initialization etc.
		private tmpPricingSectionClass()
		{
			m_originalprice = tmpPriceComponentClass.CreateNewInstance();
			m_grossprice = tmpPriceEntryClass.CreateNewInstance();
			m_subtotallist = new List<tmpDiscountSubTotal_>();
			m_netprice = tmpPriceEntryClass.CreateNewInstance();
		}


		/// <summary>
		/// A null section throws ArgumentNullException; a null subtotal in the source list makes
		/// tmpDiscountSubTotalClass throw ArgumentNullException.
		/// </summary>
		private tmpPricingSectionClass(tmpPricingSection p_section)
		{
			if (null == p_section)
				throw new ArgumentNullException("p_section");

			m_originalprice = tmpPriceComponentClass.CreateNewInstance(p_section.OriginalPrice);
			m_grossprice = tmpPriceEntryClass.CreateNewInstance(p_section.GrossPrice);
			m_netprice = tmpPriceEntryClass.CreateNewInstance(p_section.NetPrice);
			m_subtotallist = new List<tmpDiscountSubTotal_>();
			foreach (tmpDiscountSubTotal dst in p_section.DiscountSubTotalList)
			{
				tmpDiscountSubTotal_ dstx = tmpDiscountSubTotalClass.CreateNewInstance(dst);
				m_subtotallist.Add(dstx);
			}
		}
		

		public static tmpPricingSection_ CreateNewInstance()
		{
			return new tmpPricingSectionClass();
		}


		public static tmpPricingSection_ CreateNewInstance(tmpPricingSection p_section)
		{
			return new tmpPricingSectionClass(p_section);
		}
		#endregion

		
		#region Object properties.
		public tmpPriceComponent_ OriginalPrice_
		{
			get { return m_originalprice; }
		}


		public tmpPriceEntry_ GrossPrice_
		{
			get { return m_grossprice; }
		}


		/// <summary>
		/// Live list: adding to or removing from it changes the section directly.
		/// </summary>
		public List<tmpDiscountSubTotal_> DiscountSubTotalList_
		{
			get { return m_subtotallist; }
		}
		

		public tmpPriceEntry_ NetPrice_
		{
			get { return m_netprice; }
		}

	
		public tmpPriceComponent OriginalPrice
		{
			get { return m_originalprice; }
		}
		
		
		public tmpPriceEntry GrossPrice
		{
			get { return m_grossprice; }
		}
	
	
		public tmpDiscountSubTotal[] DiscountSubTotalList
		{
			get { return iConvertToArray(m_subtotallist); }
		}

	
		public tmpPriceEntry NetPrice
		{
			get { return m_netprice; }
		}
		#endregion


		#region Methods.
		/// <summary>
		/// Builds a new array on each call that shares the subtotal objects, the same way
		/// tmpDiscountSubTotalClass does; an empty list gives an empty array.
		/// </summary>
		private tmpDiscountSubTotal[] iConvertToArray(List<tmpDiscountSubTotal_> p_inlist)
		{
			Converter<tmpDiscountSubTotal_, tmpDiscountSubTotal> cnvr =
				new Converter<tmpDiscountSubTotal_, tmpDiscountSubTotal>(iConvertToReadOnlyType);
			return p_inlist.ConvertAll<tmpDiscountSubTotal>(cnvr).ToArray();
		}


		/// <summary>
		/// Returns the same object, typed as the read-only interface.
		/// </summary>
		private tmpDiscountSubTotal iConvertToReadOnlyType(tmpDiscountSubTotal_ p_discountsubtotal)
		{
			return p_discountsubtotal;
		}
		#endregion
	}
}

/*
 * Holds one discount subtotal: three separate lists of relative discounts, named incremental,
 * gross-relative and sales-total-relative, plus a subtotal price entry. The underscore properties
 * hand out the live lists and the entry, so callers add, remove or edit discounts directly on
 * them. The read-only properties return arrays built at the time of the call. The copy constructor
 * rebuilds every discount and the subtotal through their copy factories and keeps the order of
 * each list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NLog;

using RenraDex;


namespace RenraDex.OexOrders.Pricing.Impl
{
	/// <summary>
	/// tmpDiscountSubTotalClass class implements the tmpDiscountSubTotal_ interface.
	/// </summary>
	internal class tmpDiscountSubTotalClass : tmpDiscountSubTotal_, tmpDiscountSubTotal
	{
		#region Data members.
		/// <summary>
		/// The list references are readonly, but their content is changed by callers through the
		/// underscore properties.
		/// </summary>
		private readonly List<tmpRelDiscount_>		m_incrementals;
		private readonly List<tmpRelDiscount_>		m_grossrelatives;
		private readonly List<tmpRelDiscount_>		m_salestotalrelatives;
		private readonly tmpPriceEntry_				m_subtotal;
		#endregion


		#region Constructors, destructor, initialization etc.
		private tmpDiscountSubTotalClass()
		{
			m_incrementals = new List<tmpRelDiscount_>();
			m_grossrelatives = new List<tmpRelDiscount_>();
			m_salestotalrelatives = new List<tmpRelDiscount_>();
			m_subtotal = tmpPriceEntryClass.CreateNewInstance();
		}


		/// <summary>
		/// A null source throws ArgumentNullException; a null entry in a source list reaches
		/// tmpRelDiscountClass.CreateNewInstance, which also throws ArgumentNullException.
		/// </summary>
		private tmpDiscountSubTotalClass(tmpDiscountSubTotal p_dst)
		{
			if (null == p_dst)
				throw new ArgumentNullException("p_dst");

			m_incrementals = new List<tmpRelDiscount_>();
			foreach (tmpRelDiscount rd in p_dst.IncrementalDiscountList)
			{
				tmpRelDiscount_ rdx = tmpRelDiscountClass.CreateNewInstance(rd);
				m_incrementals.Add(rdx);
			}

			m_grossrelatives = new List<tmpRelDiscount_>();
			foreach (tmpRelDiscount rd in p_dst.GrossRelativeDiscountList)
			{
				tmpRelDiscount_ rdx = tmpRelDiscountClass.CreateNewInstance(rd);
				m_grossrelatives.Add(rdx);
			}

			m_salestotalrelatives = new List<tmpRelDiscount_>();
			foreach (tmpRelDiscount rd in p_dst.SalesTotalRelativeDiscountList)
			{
				tmpRelDiscount_ rdx = tmpRelDiscountClass.CreateNewInstance(rd);
				m_salestotalrelatives.Add(rdx);
			}

			m_subtotal = tmpPriceEntryClass.CreateNewInstance(p_dst.SubTotal);
		}


		public static tmpDiscountSubTotal_ CreateNewInstance()
		{
			return new tmpDiscountSubTotalClass();
		}
		

		public static tmpDiscountSubTotal_ CreateNewInstance(tmpDiscountSubTotal p_dst)
		{
			return new tmpDiscountSubTotalClass(p_dst);
		}
		#endregion

		
		#region Object properties.
		/// <summary>
		/// Returns the live list itself, not a copy.
		/// </summary>
		public List<tmpRelDiscount_> IncrementalDiscountList_
		{
			get { return m_incrementals; }
		}


		public List<tmpRelDiscount_> GrossRelativeDiscountList_
		{
			get { return m_grossrelatives; }
		}


		public List<tmpRelDiscount_> SalesTotalRelativeDiscountList_
		{
			get { return m_salestotalrelatives; }
		}

	
		public tmpPriceEntry_ SubTotal_
		{
			get { return m_subtotal; }
		}
		
		
		/// <summary>
		/// A new array on each call: changing the array leaves the list alone, but the discount
		/// objects in it are the same ones the list holds.
		/// </summary>
		public tmpRelDiscount[] IncrementalDiscountList
		{
			get { return iConvertToArray(m_incrementals); }
		}


		public tmpRelDiscount[] GrossRelativeDiscountList
		{
			get { return iConvertToArray(m_grossrelatives); }
		}


		public tmpRelDiscount[] SalesTotalRelativeDiscountList
		{
			get { return iConvertToArray(m_salestotalrelatives); }
		}
	
		
		public tmpPriceEntry SubTotal
		{
			get { return m_subtotal; }
		}
		#endregion


		#region Methods.
		/// <summary>
		/// ConvertAll builds a new list typed as the read-only interface, and ToArray copies it
		/// into an array; the elements are shared, and an empty list gives an empty array.
		/// </summary>
		private tmpRelDiscount[] iConvertToArray(List<tmpRelDiscount_> p_inlist)
		{
			Converter<tmpRelDiscount_, tmpRelDiscount> cnvr =
				new Converter<tmpRelDiscount_, tmpRelDiscount>(iConvertToReadOnlyType);
			return p_inlist.ConvertAll<tmpRelDiscount>(cnvr).ToArray();
		}


		/// <summary>
		/// Returns the same object; the implicit conversion shows that the writable type can be
		/// used as the read-only one.
		/// </summary>
		private tmpRelDiscount iConvertToReadOnlyType(tmpRelDiscount_ p_reldiscount)
		{
			return p_reldiscount;
		}
		#endregion
	}
}

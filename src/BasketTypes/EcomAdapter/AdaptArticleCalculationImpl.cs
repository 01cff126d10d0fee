/*
 * Wraps an ArticleCalculation object behind the AdaptArticleCalculation2 interface. Every
 * AdaptArticleCalculation member forwards its call unchanged to the wrapped object and returns the
 * result as is. The one AdaptArticleCalculation2 member converts the raw array result of the
 * ArticleCalculation2 view into a typed CalcItem. GetInstance creates the adapter and returns it
 * as the base interface.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using EAICOM;

namespace RenraDex.BasketTypes.EcomAdapter
{
	internal class AdaptArticleCalculationImpl : AdaptArticleCalculation2
	{
		/// <summary>
		/// The wrapped object, set once in the constructor and never null afterwards.
		/// </summary>
		private readonly ArticleCalculation m_artcalc;
		/// <summary>
		/// The same object viewed as ArticleCalculation2, or null when it does not implement that
		/// interface, since the as cast never throws.
		/// </summary>
		private readonly ArticleCalculation2 m_artcalc2;

		public AdaptArticleCalculationImpl(ArticleCalculation p_artcalc)
		{
			if (p_artcalc == null)
			{
				throw new ArgumentNullException();
			}
			this.m_artcalc = p_artcalc;
			this.m_artcalc2 = p_artcalc as ArticleCalculation2;
		}

		/// <summary>
		/// Returns the base interface type, so callers that want GetGrossPurchasePrice must cast
		/// the result to AdaptArticleCalculation2.
		/// </summary>
		public static AdaptArticleCalculation GetInstance(
			ArticleCalculation p_artcalc)
		{
			return new AdaptArticleCalculationImpl(p_artcalc);
		}

		#region ArticleCalculation Members
		/// AlternativePosition (read-only)
		bool AdaptArticleCalculation.AlternativePosition
		{
			// Members are implemented explicitly, so they can be reached only through an interface
			// reference, not through an AdaptArticleCalculationImpl variable.
			get { return this.m_artcalc.AlternativePosition; }
		}
		/// GetPurchasePrice
		object AdaptArticleCalculation.GetPurchasePrice()
		{
			return this.m_artcalc.GetPurchasePrice();
		}
		/// GetSalesPrice
		object AdaptArticleCalculation.GetSalesPrice()
		{
			return this.m_artcalc.GetSalesPrice();
		}
		/// GetNetPrice
		object AdaptArticleCalculation.GetNetPrice()
		{
			return this.m_artcalc.GetNetPrice();
		}
		/// GetVAT
		object AdaptArticleCalculation.GetVAT()
		{
			return this.m_artcalc.GetVAT();
		}
		/// NumVendorDiscounts (read-only)
		int AdaptArticleCalculation.NumVendorDiscounts
		{
			get { return this.m_artcalc.NumVendorDiscounts; }
		}
		/// IsVendorDiscountIncremental
		bool AdaptArticleCalculation.IsVendorDiscountIncremental(int pIdx)
		{
			// Index arguments pass through unchecked, and any range check is left to the wrapped
			// object.
			return this.m_artcalc.IsVendorDiscountIncremental(pIdx);
		}
		/// GetVendorDiscount
		object AdaptArticleCalculation.GetVendorDiscount(int pIdx)
		{
			return this.m_artcalc.GetVendorDiscount(pIdx);
		}
		/// GetVendorDiscountLabel
		string AdaptArticleCalculation.GetVendorDiscountLabel(int pIdx)
		{
			return this.m_artcalc.GetVendorDiscountLabel(pIdx);
		}
		/// NumDiscounts (read-only)
		int AdaptArticleCalculation.NumDiscounts
		{
			get { return this.m_artcalc.NumDiscounts; }
		}
		/// IsDiscountIncremental
		bool AdaptArticleCalculation.IsDiscountIncremental(int pIdx)
		{
			return this.m_artcalc.IsDiscountIncremental(pIdx);
		}
		/// GetDiscount
		object AdaptArticleCalculation.GetDiscount(int pIdx)
		{
			return this.m_artcalc.GetDiscount(pIdx);
		}
		/// GetDiscountLabel
		string AdaptArticleCalculation.GetDiscountLabel(int pIdx)
		{
			return this.m_artcalc.GetDiscountLabel(pIdx);
		}
		/// NumAddCharges (read-only)
		int AdaptArticleCalculation.NumAddCharges
		{
			get { return this.m_artcalc.NumAddCharges; }
		}
		/// IsAddChargeIncremental
		bool AdaptArticleCalculation.IsAddChargeIncremental(int pIdx)
		{
			return this.m_artcalc.IsAddChargeIncremental(pIdx);
		}
		/// GetAddCharge
		object AdaptArticleCalculation.GetAddCharge(int pIdx)
		{
			return this.m_artcalc.GetAddCharge(pIdx);
		}
		/// GetAddChargeLabel
		string AdaptArticleCalculation.GetAddChargeLabel(int pIdx)
		{
			return this.m_artcalc.GetAddChargeLabel(pIdx);
		}
		#endregion

		#region ArticleCalculation2 Members
		/// GetGrossPurchasePrice
		CalcItem AdaptArticleCalculation2.GetGrossPurchasePrice()
		{
			// Relies on m_artcalc2 being set, which means the wrapped object must implement
			// ArticleCalculation2. The result is cast to an object array and unpacked by CalcItem,
			// so it must have the five-element layout CalcItem reads.
			return new CalcItem((object[])this.m_artcalc2.GetGrossPurchasePrice());
		}
		#endregion
	}
}

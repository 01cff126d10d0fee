/*
 * Pairs two price components, a single price and a total, each owned by this entry and created
 * either empty or as a copy of another entry's components. Both pairs of getters return the same
 * two objects, so an edit made through Single_ or Total_ shows in Single and Total.
 */
using System;
using System.Linq;

using NLog;

using RenraDex;


namespace RenraDex.OexOrders.Pricing.Impl
{
	/// <summary>
	/// tmpPriceEntryClass class implements the tmpPriceEntry_ interface.
	/// </summary>
	internal class tmpPriceEntryClass : tmpPriceEntry_, tmpPriceEntry
	{
		#region Data members.
		/// <summary>
		/// Assigned only in the constructors; nothing in this class replaces them afterwards.
		/// </summary>
		private tmpPriceComponent_		m_single;
		private tmpPriceComponent_		m_total;
		#endregion


		#region Constructors, destructor, initialization etc.
		private tmpPriceEntryClass()
		{
			m_single = tmpPriceComponentClass.CreateNewInstance();
			m_total = tmpPriceComponentClass.CreateNewInstance();
		}


		/// <summary>
		/// A null source throws ArgumentNullException, and a null Single or Total in the source
		/// throws the same when it is copied.
		/// </summary>
		private tmpPriceEntryClass(tmpPriceEntry p_pe)
		{
			if (null == p_pe)
				throw new ArgumentNullException("p_pe");

			m_single = tmpPriceComponentClass.CreateNewInstance(p_pe.Single);
			m_total = tmpPriceComponentClass.CreateNewInstance(p_pe.Total);
		}


		public static tmpPriceEntry_ CreateNewInstance()
		{
			return new tmpPriceEntryClass();
		}
		

		public static tmpPriceEntry_ CreateNewInstance(tmpPriceEntry p_pe)
		{
			return new tmpPriceEntryClass(p_pe);
		}
		#endregion

		
		#region Object properties.
		public tmpPriceComponent_ Single_
		{
			get { return m_single; }
		}
		

		public tmpPriceComponent_ Total_
		{
			get { return m_total; }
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

/*
 * Holds an article's number in three parts: a base number fixed at construction, and a final
 * number and a variant code that start empty and are set later through write-only properties.
 * Instances come only from the two CreateNewInstance factories, one starting from a base number,
 * the other copying all three values of an existing article number; the read-only interface
 * exposes the same data without setters.
 */
using System;

using NLog;

using RenraDex;
using RenraDex.Properties;


namespace RenraDex.OexOrders.PositionData.Impl
{
	/// <summary>
	/// tmpArtNumberClass class implements the tmpArtNumber_ interface.
	/// </summary>
	internal class tmpArtNumberClass : tmpArtNumber_, tmpArtNumber
	{
		#region Data members.
		/// <summary>
		/// Set once in a constructor and never changed; the string constructor makes sure it is
		/// neither null nor empty.
		/// </summary>
		private readonly string			m_base;
		private string				m_final;
		private string				m_varcode;
		#endregion


		#region Constructors, destructor, initialization etc.
		/// <summary>
		/// Both a null and an empty base number throw ArgumentException; Clear then gives the final
		/// number and variant code their empty start.
		/// </summary>
		private tmpArtNumberClass(string p_baseartno)
		{
			if (null == p_baseartno)
				throw new ArgumentException("p_baseartno");
			if (string.Empty == p_baseartno)
				throw new ArgumentException(Resources.Generic_ExMsgStringArgumentMustNotBeEmpty, "p_baseartno");

			m_base = p_baseartno;
			Clear();
		}


		/// <summary>
		/// A null source throws ArgumentException; the three values are taken as the source reports
		/// them.
		/// </summary>
		private tmpArtNumberClass(tmpArtNumber p_artnumber)
		{
			if (null == p_artnumber)
				throw new ArgumentException("p_artnumber");

			m_base = p_artnumber.BaseArticleNumber;
			m_final = p_artnumber.FinalArticleNumber;
			m_varcode = p_artnumber.VariantCode;
		}

		
		public static tmpArtNumber_ CreateNewInstance(string p_baseartno)
		{
			return new tmpArtNumberClass(p_baseartno);
		}
		

		public static tmpArtNumber_ CreateNewInstance(tmpArtNumber p_artno)
		{
			return new tmpArtNumberClass(p_artno);
		}
		#endregion

		
		#region Object properties.
		/// <summary>
		/// Resets final number and variant code to empty but keeps the base number, which is
		/// readonly.
		/// </summary>
		public void Clear()
		{
			m_final = string.Empty;
			m_varcode = string.Empty;
		}
		

		public string FinalArticleNumber_
		{
			set { iSetFinalArticleNumber(value); }
		}


		public string VariantCode_
		{
			set { iSetVariantCode(value); }
		}


		public string BaseArticleNumber
		{
			get	{ return m_base; }
		}
	

		public string FinalArticleNumber
		{
			get { return m_final; }
		}
	

		public string VariantCode
		{
			get { return m_varcode; }
		}
		#endregion


		#region Methods.
		/// <summary>
		/// A null value becomes an empty string, so FinalArticleNumber never returns null after a
		/// setter call.
		/// </summary>
		private void iSetFinalArticleNumber(string p_value)
		{
			m_final = ((null != p_value) ? p_value : string.Empty);
		}

		private void iSetVariantCode(string p_value)
		{
			m_varcode = ((null != p_value) ? p_value : string.Empty);
		}
		#endregion
	}
}

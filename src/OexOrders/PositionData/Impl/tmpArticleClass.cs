/*
 * Represents an article position in a position list. It adds manufacturer and series ids,
 * quantity, unit, two flags, an image and a list of options to the shared position base, and it
 * owns its own article number and pricing objects. Instances come only from the two factories; the
 * copying one rebuilds the number and pricing through their copy factories and each option through
 * tmpArtOptionClass, while the image array is taken by reference. Values are set through
 * write-only underscore properties and read back through the read-only interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NLog;

using RenraDex;
using RenraDex.OexOrders.Pricing.Impl;


namespace RenraDex.OexOrders.PositionData.Impl
{
	/// <summary>
	/// tmpArticleClass class implements the tmpArticle_ and the tmpPositionClass interface.
	/// </summary>
	internal class tmpArticleClass : tmpPositionClass, tmpArticle_, tmpArticle
	{
		#region Definitions.
		private string					m_manid;
		private string					m_seriesid;
		private double					m_quantity;
		private string					m_unit;
		private bool					m_alternative;
		private bool					m_userarticle;
		private byte[]					m_image;

		/// <summary>
		/// Options in the order they were inserted; iInsertOption refuses one the list already
		/// contains.
		/// </summary>
		private readonly List<tmpArtOption>		m_artoptionlist;
		private readonly tmpArtNumber_			m_artno;
		private readonly tmpArtPricing_			m_artpricing;
		#endregion


		#region Constructors, destructor, initialization etc.
		/// <summary>
		/// The base number goes to tmpArtNumberClass, which throws if it is null or empty; pricing
		/// starts with empty purchase, sales and VAT parts.
		/// </summary>
		private tmpArticleClass(tmpPositionListClass p_poslist, string p_posno, string p_baseartno) :
			base(p_poslist, p_posno)
		{
			m_manid = string.Empty;
			m_seriesid = string.Empty;
			m_quantity = 0.0;
			m_unit = string.Empty;
			m_alternative = false;
			m_userarticle = false;
			m_image = null;

			m_artoptionlist = new List<tmpArtOption>();
			m_artno = tmpArtNumberClass.CreateNewInstance(p_baseartno);
			m_artpricing = tmpArtPricingClass.CreateNewInstance();
		}


		/// <summary>
		/// p_art is used in the base-call argument, so a null source throws NullReferenceException
		/// before this body runs.
		/// </summary>
		private tmpArticleClass(tmpPositionListClass p_poslist, tmpArticle p_art) :
			base(p_poslist, p_art.PositionInterface)
		{
			m_manid = p_art.ManID;
			m_seriesid = p_art.SeriesID;
			m_quantity = p_art.Quantity;
			m_unit = p_art.Unit;
			m_alternative = p_art.IsAlternative;
			m_userarticle = p_art.IsUserArticle;
			m_image = p_art.Image;

			m_artoptionlist = new List<tmpArtOption>();
			// Going through CreateNewArtOption puts each copied option through the duplicate
			// check; the list must already exist, which is why it is created on the line above.
			foreach (tmpArtOption artopt in p_art.ArtOptions)
				CreateNewArtOption(artopt);
			m_artno = tmpArtNumberClass.CreateNewInstance(p_art.ArticleNumber);
			m_artpricing = tmpArtPricingClass.CreateNewInstance(p_art.ArtPricing);
		}


		public static tmpArticle_ CreateNewInstance(tmpPositionListClass p_poslist, string p_posno, string p_baseartno)
		{
			return new tmpArticleClass(p_poslist, p_posno, p_baseartno);
		}
		

		public static tmpArticle_ CreateNewInstance(tmpPositionListClass p_poslist, tmpArticle p_art)
		{
			return new tmpArticleClass(p_poslist, p_art);
		}
		#endregion


		
		#region tmpPositionClass methods.
		/// <summary>
		/// Example: position number "3" with base number "A100" gives "Position 3. A100".
		/// </summary>
		public override string ToString()
		{
			return "Position " + PositionNumber + ". " + m_artno.BaseArticleNumber;
		}
		#endregion


		#region tmpArticle_ methodss.
		public tmpPosition_ PositionInterface_
		{
			get { return this; }
		}
		

		/// <summary>
		/// The option is built first and then inserted; on a duplicate InvalidOperationException is
		/// thrown, so the new option is neither added nor returned.
		/// </summary>
		public tmpArtOption_ CreateNewArtOption(string p_class, string p_id)
		{
			tmpArtOption_	artopt = tmpArtOptionClass.CreateNewInstance(p_class, p_id);

			iInsertOption(artopt);

			return artopt;
		}

		
		public tmpArtOption_ CreateNewArtOption(tmpArtOption p_artopt)
		{
			tmpArtOption_	artopt = tmpArtOptionClass.CreateNewInstance(p_artopt);

			iInsertOption(artopt);

			return artopt;
		}

		
		/// <summary>
		/// Empties only the option list; article number and pricing are kept.
		/// </summary>
		public void ClearArtOptions()
		{
			m_artoptionlist.Clear();
		}
		

		public string ManID_
		{
			set { m_manid = value; }
		}
		

		public string SeriesID_
		{
			set { m_seriesid = value; }
		}
		

		public double Quantity_
		{
			set { m_quantity = value; }
		}
		

		public string Unit_
		{
			set { m_unit = value; }
		}
		

		public bool IsAlternative_
		{
			set { m_alternative = value; }
		}
		

		public bool IsUserArticle_
		{
			set { m_userarticle = value; }
		}
		

		public tmpArtNumber_ ArticleNumber_
		{
			get { return m_artno; }
		}
		

		public tmpArtPricing_ ArtPricing_
		{
			get { return m_artpricing; }
		}
		

		public byte[] Image_
		{
			set { m_image = value; }
		}
		

		public tmpPosition PositionInterface
		{
			get { return this; }
		}
		
		
		public string ManID
		{
			get { return m_manid; }
		}
	
	
		public string SeriesID
		{
			get { return m_seriesid; }
		}
	
		
		public tmpArtNumber ArticleNumber
		{
			get { return m_artno; }
		}
		
		
		public double Quantity
		{
			get { return m_quantity; }
		}
	

		public string Unit
		{
			get { return m_unit; }
		}
	

		public bool IsAlternative
		{
			get { return m_alternative; }
		}
	

		public bool IsUserArticle
		{
			get { return m_userarticle; }
		}
	

		/// <summary>
		/// Returns a new array on each call, so changing the array does not change the option list.
		/// </summary>
		public tmpArtOption[] ArtOptions
		{
			get { return m_artoptionlist.ToArray(); }
		}
		
		
		public override tmpPositionType Type
		{
			get { return tmpPositionType.Article; }
		}

		
		public tmpArtPricing ArtPricing
		{
			get { return m_artpricing; }
		}
	

		public byte[] Image
		{
			get { return m_image; }
		}
		#endregion

		
		#region Methods.
		/// <summary>
		/// Contains decides by the option type's equality; on a match nothing is added and the
		/// message names the option through its ToString.
		/// </summary>
		private void iInsertOption(tmpArtOption p_artopt)
		{
			if (true == m_artoptionlist.Contains(p_artopt))
				throw new InvalidOperationException("Option \"" + p_artopt.ToString() + "\" already exists.");
			m_artoptionlist.Add(p_artopt);
		}
		#endregion
	}
}

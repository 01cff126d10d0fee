/*
 * Turns untyped object arrays into read-only ArticleFeature records holding option and value
 * identifiers, their texts and a visibility flag. ConvertToArticleFeatureArray runs the per-row
 * constructor over every element of an outer array and keeps the input order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using RenraDex.Properties;

namespace RenraDex.BasketTypes
{
	internal class ArticleFeature
	{
		#region MemberVariable
		private string m_optionid;
		private string m_optionname;
		private string m_valueid;
		private string m_valuetext;
		private bool m_isvisible;
		#endregion

		#region Properties
		public string OptionID
		{
			get
			{
				return this.m_optionid;
			}
		}
		public string OptionName
		{
			get
			{
				return this.m_optionname;
			}
		}
		public string ValueID
		{
			get
			{
				return this.m_valueid;
			}
		}
		public string ValueText
		{
			get
			{
				return this.m_valuetext;
			}
		}
		public bool IsVisible
		{
			get
			{
				return this.m_isvisible;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Expects at least five elements in the order option id, option name, value id, value
		/// text, visibility, and ignores any extra elements. Each element is cast directly, so a
		/// wrong element type throws InvalidCastException rather than ArgumentException.
		/// </summary>
		public ArticleFeature(object[] p_feature)
		{
			if (p_feature == null)
			{
				throw new ArgumentNullException("p_feature");
			}
			else if(p_feature.Length < 5)
			{
				throw new ArgumentException(
					Resources.ArticleFeature_ExMsgInsufficientArrayElements,
					"p_feature");
			}
			this.m_optionid = (string)p_feature[0];
			this.m_optionname = (string)p_feature[1];
			this.m_valueid = (string)p_feature[2];
			this.m_valuetext = (string)p_feature[3];
			// Element 4 must be a boxed int, and any nonzero value counts as visible: 1 or -1 give
			// true, 0 gives false.
			this.m_isvisible = ((int)p_feature[4]) != 0;
		}
		#endregion

		#region Methods
		public static ArticleFeature[] ConvertToArticleFeatureArray(
			object[] p_objarr)
		{
			if (p_objarr == null)
			{
				throw new ArgumentNullException("p_objarr");
			}
			// Capacity is preset to the input length because exactly one feature is produced per
			// element. An empty input yields an empty array.
			List<ArticleFeature> v_list = new List<ArticleFeature>(p_objarr.Length);
			ArticleFeature v_feature;
			foreach (object v_obj in p_objarr)
			{
				// Each element must itself be an object array. A null element reaches the
				// constructor as null and throws ArgumentNullException, which aborts the whole
				// conversion.
				v_feature = new ArticleFeature((object[])v_obj);
				v_list.Add(v_feature);
			}
			return v_list.ToArray();
		}
		#endregion
	}
}

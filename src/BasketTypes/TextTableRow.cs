using System;
using System.Diagnostics.CodeAnalysis;
using EAICOM;

namespace RenraDex.BasketTypes
{
	/// <summary>
	/// One text-table row. The fields arrive ordered type, id, name, read-only, visible, which
	/// differs from the property order.
	/// </summary>
	internal class TextTableRow
	{
		# region Member Variables
		private BskTMTextType m_type;
		private string m_id;
		private string m_name;
		private bool m_visible;
		private bool m_readonly;
		#endregion

		#region Properties
		public BskTMTextType Type
		{
			get { return this.m_type; }
		}
		public string TextID
		{
			get { return this.m_id; }
		}
		public string Name
		{
			get { return this.m_name; }
		}
		public bool IsVisible
		{
			get { return this.m_visible; }
		}
		public bool IsReadOnly
		{
			get { return this.m_readonly; }
		}
		#endregion

		#region Constructor
		public TextTableRow(object[] p_tablerow)
		{
			if(p_tablerow == null)
			{
				throw new ArgumentNullException("p_tablerow");
			}
			else if(p_tablerow.Length < 5)
			{
				throw new ArgumentException(
					"Argument has insufficient elements.",
					"p_tablerow");
			}
			// Elements 3 and 4 must be boxed bools, unlike ArticleFeature, where visibility is an
			// int.
			this.m_id = (string)p_tablerow[1];
			this.m_name = (string)p_tablerow[2];
			this.m_readonly = (bool)p_tablerow[3];
			this.m_visible = (bool)p_tablerow[4];
			// Enum.ToObject accepts values with no named member, so an unknown type code becomes
			// an unnamed BskTMTextType rather than an error.
			this.m_type = this.iConvertIntToEnum<BskTMTextType>(
				(int)p_tablerow[0]);
		}
		#endregion

		#region Helper Methods

		/// <summary>
		/// This Helper Method Is Needed Since Generic Enums Need Special C++-CLI
		/// Syntax And This Class Is Written In Plain C#. This Is Just A
		/// Workaround. Maybe In Future C++-CLI Will Support Generic Enums
		/// Without This Special Syntax.
		/// </summary>
		private T iConvertIntToEnum<T>(int p_id)
		{
			return (T)Enum.ToObject(typeof(T), p_id);
		}
		#endregion
	}
}

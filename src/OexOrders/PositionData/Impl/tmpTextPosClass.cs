/*
 * A position of the text type that carries one text string on top of the shared position base. One
 * factory starts from a new position number, the other copies an existing text position's position
 * data, and both store the text through iSetText, so a null text becomes an empty string. The
 * Text_ setter stores its value as given, null included.
 */
using System;

using NLog;

using RenraDex;
using RenraDex.OexOrders.PositionData.Impl;


namespace RenraDex.OexOrders.PositionData.Impl
{
	/// <summary>
	/// tmpTextPosClass class implements the tmpTextPos_ and the tmpPositionClass interface.
	/// </summary>
	internal class tmpTextPosClass : tmpPositionClass, tmpTextPos_, tmpTextPos
	{
		#region Data members.
		private string					m_text;
		#endregion


		#region Constructors, destructor, initialization etc.
		private tmpTextPosClass(tmpPositionListClass p_poslist, string p_posno, string p_text) :
			base(p_poslist, p_posno)
		{
			iSetText(p_text);
		}


		/// <summary>
		/// p_textpos is used in the base call, so a null source throws before the text is copied.
		/// </summary>
		private tmpTextPosClass(tmpPositionListClass p_poslist, tmpTextPos p_textpos) :
			base(p_poslist, p_textpos.PositionInterface)
		{
			iSetText(p_textpos.Text);
		}


		public static tmpTextPos_ CreateNewInstance(tmpPositionListClass p_poslist, string p_posno, string p_text)
		{
			return new tmpTextPosClass(p_poslist, p_posno, p_text);
		}
		

		public static tmpTextPos_ CreateNewInstance(tmpPositionListClass p_poslist, tmpTextPos p_textpos)
		{
			return new tmpTextPosClass(p_poslist, p_textpos);
		}
		#endregion

		
		#region Object properties.
		public override tmpPositionType Type
		{
			get { return tmpPositionType.TextPos; }
		}
		#endregion


		#region tmpPositionClass methods.
		/// <summary>
		/// Example: position number "2" with text "Delivery" gives "Position 2 Delivery"; the whole
		/// text is included, however long.
		/// </summary>
		public override string ToString()
		{
			return "Position " + PositionNumber + " " + m_text;
		}
		#endregion


		#region tmpTextPos_ methods.
		public tmpPosition_ PositionInterface_
		{
			get { return this; }
		}
		

		public string Text_
		{
			set { m_text = value; }
		}

		
		public tmpPosition PositionInterface
		{
			get { return this; }
		}


		public string Text
		{
			get { return m_text; }
		}
		#endregion

				
		#region Methods.
		/// <summary>
		/// Used only by the constructors, so a newly built text position never has a null text.
		/// </summary>
		private void iSetText(string p_value)
		{
			m_text = ((null != p_value) ? p_value : string.Empty);
		}
		#endregion
	}
}

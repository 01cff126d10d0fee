/*
 * A position of the dummy type that carries only a label on top of the shared position base. One
 * factory starts from a new position number, the other copies an existing dummy's position data,
 * and both then store the label through iSetDummyLabel, which turns null into an empty string. The
 * Label_ setter, by contrast, stores the value unchanged, null included.
 */
using System;

using NLog;

using RenraDex;
using RenraDex.OexOrders.PositionData.Impl;


namespace RenraDex.OexOrders.PositionData.Impl
{
	/// <summary>
	/// tmpDummyClass class implements the tmpDummy_ and the tmpPositionClass interface.
	/// </summary>
	internal class tmpDummyClass : tmpPositionClass, tmpDummy_, tmpDummy
	{
		#region Data members.
		private string					m_label;
		#endregion


		#region Constructors, destructor, initialization etc.
		private tmpDummyClass(tmpPositionListClass p_poslist, string p_posno, string p_label) :
			base(p_poslist, p_posno)
		{
			iSetDummyLabel(p_label);
		}


		/// <summary>
		/// p_dummy is used in the base call, so a null source throws before the label is copied.
		/// </summary>
		private tmpDummyClass(tmpPositionListClass p_poslist, tmpDummy p_dummy) :
			base(p_poslist, p_dummy.PositionInterface)
		{
			iSetDummyLabel(p_dummy.Label);
		}


		public static tmpDummy_ CreateNewInstance(tmpPositionListClass p_poslist, string p_posno, string p_label)
		{
			return new tmpDummyClass(p_poslist, p_posno, p_label);
		}
		

		public static tmpDummy_ CreateNewInstance(tmpPositionListClass p_poslist, tmpDummy p_dummy)
		{
			return new tmpDummyClass(p_poslist, p_dummy);
		}
		#endregion

		
		#region Object properties.
		public override tmpPositionType Type
		{
			get { return tmpPositionType.Dummy; }
		}
		#endregion


		#region tmpPositionClass methods.
		/// <summary>
		/// Example: position number "5" with label "Note" gives "Position 5 Note", with no period
		/// after the number as the article form has.
		/// </summary>
		public override string ToString()
		{
			return "Position " + PositionNumber + " " + m_label;
		}
		#endregion


		#region tmpDummy_ methods.
		public tmpPosition_ PositionInterface_
		{
			get { return this; }
		}
		

		public string Label_
		{
			set { m_label = value; }
		}

		
		public tmpPosition PositionInterface
		{
			get { return this; }
		}


		public string Label
		{
			get { return m_label; }
		}
		#endregion

				
		#region Methods.
		/// <summary>
		/// Used only by the constructors, so a newly built dummy never has a null label.
		/// </summary>
		private void iSetDummyLabel(string p_value)
		{
			m_label =  ((null != p_value) ? p_value : string.Empty);
		}
		#endregion
	}
}

/*
 * Pairs a calculation state with a Currency amount, built either empty or from an array of [state,
 * nested currency array].
 */
using System;
using System.Diagnostics.CodeAnalysis;
using EAICOM;

namespace RenraDex.BasketTypes
{
	internal class CalcEntry
	{
		# region Member Variables
		public CalcEntryState State;
		public Currency Currency;
		#endregion

		#region Constructors
		/// <summary>
		/// Yields the enum's zero state and a zero amount with an empty currency name.
		/// </summary>
		public CalcEntry()
		{
			this.State = default(CalcEntryState);
			this.Currency = new Currency();
		}
		public CalcEntry(object [] p_calcentry)
		{
			if(p_calcentry == null)
			{
				throw new ArgumentNullException();
			}
			this.State = (CalcEntryState)p_calcentry[0];
			this.Currency = new Currency((object[])p_calcentry[1]);
		}
		#endregion
	}
}

/*
 * Holds a Calculation object for the AdaptCalculation interface after rejecting null.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using EAICOM;

namespace RenraDex.BasketTypes.EcomAdapter
{
	internal class AdaptCalculationImpl : AdaptCalculation
	{

		/// <summary>
		/// Set once by the constructor and never null.
		/// </summary>
		private readonly Calculation m_calc;

		public AdaptCalculationImpl(Calculation p_calculation)
		{
			if (p_calculation == null)
			{
				throw new ArgumentNullException();
			}
			this.m_calc = p_calculation;
		}
	}
}

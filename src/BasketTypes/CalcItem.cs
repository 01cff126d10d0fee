/*
 * Unpacks a five-element object array into a typed calculation line: its type, a visibility flag
 * and three CalcEntry values for the relative, single and total amounts. The constructor rejects
 * null and delegates to iPopulateAllMemberVariables. That method asks iHasRelativeValue whether
 * the type carries a relative entry before reading element 2.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using EAICOM;

namespace RenraDex.BasketTypes
{
	internal class CalcItem
	{
		# region Member Variables
		public CalcItemType Type;
		public bool IsVisible;
		/// <summary>
		/// True only when RelativeValue was read from the input. Otherwise RelativeValue is an
		/// empty placeholder, not a real value.
		/// </summary>
		public bool HasRelValue;
		public CalcEntry RelativeValue;
		public CalcEntry SingleValue;
		public CalcEntry TotalValue;
		#endregion

		#region Constructors
		public CalcItem(object[] p_calcitem)
		{
			if(p_calcitem == null)
			{
				throw new ArgumentNullException();
			}
			this.iPopulateAllMemberVariables(p_calcitem);
		}
		#endregion

		#region Helper Methods
		private void iPopulateAllMemberVariables(object[] p_calcitem)
		{
			this.Type = (CalcItemType)p_calcitem[0];
			this.IsVisible = (bool)p_calcitem[1];
			// Element 2 is read only for types that have a relative entry. For citTotal it is
			// skipped, so its content is never cast or checked.
			if (this.iHasRelativeValue(this.Type))
			{
				this.RelativeValue = new CalcEntry((object[])p_calcitem[2]);
				this.HasRelValue = true;
			}
			else
			{
				this.RelativeValue = new CalcEntry();
				this.HasRelValue = false;
			}
			this.SingleValue = new CalcEntry((object[])p_calcitem[3]);
			this.TotalValue = new CalcEntry((object[])p_calcitem[4]);
		}

		/// <summary>
		/// In PDVY01 Guidelines It Is Noted That Only 
		/// Some Types Of CalcItem Have A Relative Entry. This Method Returns
		/// Boolean Value Whether A Certain CalcItem Has A Relative Entry
		/// </summary>
		private bool iHasRelativeValue(CalcItemType p_type)
		{
			switch(p_type)
			{
				case CalcItemType.citFreeDiscount:
				case CalcItemType.citInvoiceDiscount:
				case CalcItemType.citMaterialMarkup:
				case CalcItemType.citPositionSum:
				case CalcItemType.citShippingCost:
				case CalcItemType.citPackageCost:
				case CalcItemType.citAssemblyCost:
				case CalcItemType.citStorageCost:
				case CalcItemType.citContingentAdd:
				case CalcItemType.citContingentSub:
				case CalcItemType.citVATAdd:
				case CalcItemType.citVATSub:
					return true;
				case CalcItemType.citArticleTotal:
				case CalcItemType.citCashDiscount:
				case CalcItemType.citGrossPurchasePrice:
				case CalcItemType.citPositionDiscount:
				case CalcItemType.citDamageCost:
				case CalcItemType.citExtensionCost:
				case CalcItemType.citTotal:
					return false;
				// Any type not listed here throws ArgumentException, which escapes the CalcItem
				// constructor.
				default:
					throw new ArgumentException();
			}
		}
		#endregion
	}
}

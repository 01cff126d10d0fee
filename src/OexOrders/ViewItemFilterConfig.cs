namespace RenraDex.OexOrders
{
    using System;
    using EAICOM;

	/// <summary>
	/// Filterung der exportierten Toplevel-Items.
	/// </summary>
	public interface ViewItemFilterConfig
	{
		/// <summary>
		/// Anzeige der Positionen aus dieser View.
		/// </summary>
		BasketView RequiredView { get; }
			
		/// <summary>
		/// Nur diese ViewItemIDs wertschätzen (leeres Array = alle Positionen).
		/// </summary>
		string[] ItemIDs { get; }

		/// <summary>
		/// Positionsinformationen einpflegen (Übergabe eines berechneten ViewItemIdTables.
		/// Soll die Positionsfilterung komplett entfallen, ist ein leeres Array in "p_vitemids"
		/// zu übergeben).
		/// </summary>
		/// <param name="p_view">Anzeigekontext des Warenkorbes.</param>
		/// <param name="p_vitemids">FilterID-Liste.</param>
		void SetValues(BasketView p_view, string[] p_vitemids);
	}
}

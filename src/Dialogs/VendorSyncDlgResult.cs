namespace RenraDex.Dialogs
{
	/// <summary>
	/// Liste möglicher Meldungen beim Vendor-Sync
	/// </summary>
	enum VendorSyncDlgResult
	{
		/// <summary>
		/// Values are set explicitly, so reordering members does not change them.
		/// </summary>
		Yes = 0,		
		YesToAll = 1,	
		Skip = 2,		
		Cancel = 3		
	}
}

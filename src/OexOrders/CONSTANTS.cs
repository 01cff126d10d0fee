namespace RenraDex.OexOrders
{
    using EAICOM;

	/// <summary>
	/// Globale Konstanten definieren.
	/// </summary>
	static class CONSTANTS
	{
		/// <summary>
		/// All three folder paths below start with this key. Changing it moves the vendor database,
		/// the log folder and the default-address files together. Those paths begin with a
		/// backslash, so they are appended to a base folder rather than used alone. LOG_FILENAME
		/// and ADDRENTRY_FILENAME hold a {0} placeholder that must be filled with string.Format.
		/// </summary>
		public const string VENDORKEY = "PeltaVo";

		/// <summary>
		/// "oexProducer"
		/// </summary>
		public const string TAG_OEX_PRODUCER = "oexProducer";

		/// <summary>
		/// "vName"
		/// </summary>
		public const string TAG_OEX_PRODUCER_NAME = "vName";

		/// <summary>
		/// "vEdition"
		/// </summary>
		public const string TAG_OEX_PRODUCER_EDITION = "vEdition";

		/// <summary>
		/// "vVersionMajor"
		/// </summary>
		public const string TAG_OEX_PRODUCER_VERSIONMJ = "vVersionMajor";

		/// <summary>
		/// "vVersionMinor"
		/// </summary>
		public const string TAG_OEX_PRODUCER_VERSIONMN = "vVersionMinor";

		/// <summary>
		/// "vVersionName"
		/// </summary>
		public const string TAG_OEX_PRODUCER_VERSIONNAME = "vVersionName";

		// --- Undokumentiert

		/// <summary>
		/// Standardview-ID
		/// </summary>
		public const string VIEWID_STANDARDVIEW = "5726009a-756d-11d6-9c21-00e029099a4b";

		/// <summary>
		/// Organizerview-ID
		/// </summary>
		public const string VIEWID_ORGANIZERVIEW = "223a5b2e-6d24-41d8-b4c4-76e164753f2c";

		/// <summary>
		/// Vendor-DB: Verzeichnisname
		/// </summary>
		public const string VENDORDB_DIRNAME = @"\" + VENDORKEY + @"\pCon.basket\plugins\oex";

		/// <summary>
		/// Vendor-DB: Dateiname "vendordb.xml"
		/// </summary>
		public const string VENDORDB_FILENAME = @"vendordb.xml";

		/// <summary>
		/// Log-Sammelverzeichnis
		/// </summary>
		public const string LOG_SUBDIRNAME = @"\" + VENDORKEY + @"\pCon.basket\plugins\oex\log";

		/// <summary>
		/// Log-Dateinamen-Muster
		/// </summary>
		public const string LOG_FILENAME = @"{0}_oex.log";

		/// <summary>
		/// Address-Entry-Verzeichnisname
		/// </summary>
		public const string ADDRENTRY_PATHNAME = @"\" + VENDORKEY + @"\pCon.basket\plugins\oex";

		/// <summary>
		/// Address-Entry-Dateinamen-Muster
		/// </summary>
		public const string ADDRENTRY_FILENAME = "DefaultAddress_{0}.xml";
	}
}

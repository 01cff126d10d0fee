/*
 * Keeps the OEX plugin's order-export settings in memory and moves them to and from one registry
 * key under HKEY_CURRENT_USER, whose path is built in the constructor from a vendor key and an
 * application key. The constructor gives every setting its default value. ReadFromRegistry then
 * overwrites each setting from the registry value named by its c_NAME constant, or falls back to
 * the matching c_DEFAULT constant. WriteToRegistry stores the current values back under the same
 * names. In both directions, private helpers turn registry errors into a false result instead of
 * an exception, so callers learn of a missing or failed value only from the returned bool. Flags
 * are stored as DWORD values and the export path as a string, while the item and header pricing
 * flags live inside two pricing configuration objects that are validated again after they change.
 */
using Microsoft.Win32;
using RenraDex.OexOrders.Config;
using System;

namespace RenraDex.OexOrders.Config
{
    /// <summary>
    ///   <para>
    ///     This wrapper class provides access to the OEX plugin's registry entries.</para>
    /// </summary>
    internal class RegistrySettingsClass : RegistrySettings
    {
        #region datamembers

        #region Orders > SpecVersionID : OexOrdersSpecVersion
        /// <summary>
        /// Holds a spec version object that the factory builds from a SpecVersionID.
        /// ReadFromRegistry rebuilds it from the stored integer, and WriteToRegistry stores its ID
        /// as a DWORD.
        /// </summary>
        private OexOrdersSpecVersion m_SpecVersion;
        private const SpecVersionID c_DEFAULT_SPECVERSIONID = SpecVersionID.v2_1_0_plus;
        /// <summary>
        /// Each c_NAME constant is the registry value name for one setting. Reading and writing
        /// must use the same constant, or a saved value is never read back.
        /// </summary>
        private const string c_NAME_SPECVERSIONID = "SpecVersionID";
        #endregion Orders > SpecVersionID : OexOrdersSpecVersion

        #region Orders > TestTransferMode : bool
        private bool m_TestTransferMode;
        private const string c_NAME_TESTTRANSFERMODE = "TestTransferMode";
        /// <summary>
        /// The c_DEFAULT constants are what ReadFromRegistry assigns when a value is absent. The
        /// constructor sets the same values as literals, so a default must be changed in both
        /// places to keep a fresh instance and a first read consistent.
        /// </summary>
        private const bool c_DEFAULT_TESTTRANSFERMODE = false;
        #endregion Orders > TestTransferMode : bool

        #region Orders > ValidateXml : bool
        private bool m_ValidateXml;
        /// <summary>
        /// Of the plain flags, XML validation is the only one that defaults to on.
        /// </summary>
        private const bool c_DEFAULT_VALIDATEXML = true;
        private const string c_NAME_VALIDATEXML = "ValidateXml";
        #endregion Orders > ValidateXml : bool

        #region Orders > ExportPerMan : bool
        private bool m_ExportPerMan;
        private const bool c_DEFAULT_EXPORTPERMAN = false;
        private const string c_NAME_EXPORTPERMAN = "ExportPerMan";
        #endregion Orders > ExportPerMan : bool

        #region Orders > UseDefExpPath : bool
        private bool m_UseDefExpPath;
        private const bool c_DEFAULT_USEDEFEXPPATH = false;
        private const string c_NAME_USEDEFEXPPATH = "UseDefExpPath";
        #endregion Orders > UseDefExpPath : bool

        #region Orders > DefExportPath : string
        private string m_DefExportPath;
        /// <summary>
        /// Unlike the flags, this setting is stored as a registry string, and it defaults to an
        /// empty path.
        /// </summary>
        private const string c_DEFAULT_DEFEXPORTPATH = "";
        /// <summary>
        /// The registry value name is DefaultExportPath, which differs from the field and property
        /// names, so the stored value must be looked up under this name.
        /// </summary>
        private const string c_NAME_DEFEXPORTPATH = "DefaultExportPath";
        #endregion Orders > DefExportPath : string

        #region Orders > ExportStructure: bool
        private bool m_ExportStructure;
        private const bool c_DEFAULT_EXPORTSTRUCTURE = false;
        private const string c_NAME_EXPORTSTRUCTURE = "ExportStructure";
        #endregion Orders > ExportStructure: bool

        #region Orders > ExportMinStructure: bool
        private bool m_ExportMinStructure;
        private const bool c_DEFAULT_EXPORTMINSTRUCTURE = false;
        private const string c_NAME_EXPORTMINSTRUCTURE = "ExportMinStructure";
        #endregion Orders > ExportMinStructure: bool

        #region Orders > ExportGeneratedImages: bool
        private bool m_ExportGeneratedImages;
        private const bool c_DEFAULT_EXPORTGENIMAGES = false;
        private const string c_NAME_EXPORTGENIMAGES = "ExportGeneratedImages";
        #endregion Orders > ExportGeneratedImages: bool

        #region Orders > ItemPricing : ItemPricingConfig

        /// <summary>
        /// The reference never changes after construction. Its flags are changed in place by
        /// ReadFromRegistry and by callers through ItemPricingCfg, and the seven ItemPricing
        /// constants below map those flags one by one to registry values.
        /// </summary>
        private readonly ItemPricingConfig m_ipcfg;

        /// <summary>
        /// By default, item pricing exports the three purchase flags (gross, discounts, net) and
        /// none of the sales or VAT flags.
        /// </summary>
        private const bool c_DEFAULT_ITEMPRICING_PURCHASEGROSS = true;
        private const string c_NAME_ITEMPRICING_PURCHASEGROSS = "ItemPricing_PurchaseGross";

        private const bool c_DEFAULT_ITEMPRICING_PURCHASEDISCOUNTS = true;
        private const string c_NAME_ITEMPRICING_PURCHASEDISCOUNTS = "ItemPricing_PurchaseDiscounts";

        private const bool c_DEFAULT_ITEMPRICING_PURCHASENET = true;
        private const string c_NAME_ITEMPRICING_PURCHASENET = "ItemPricing_PurchaseNet";

        private const bool c_DEFAULT_ITEMPRICING_SALESGROSS = false;
        private const string c_NAME_ITEMPRICING_SALESGROSS = "ItemPricing_SalesGross";

        private const bool c_DEFAULT_ITEMPRICING_SALESDISCOUNTS = false;
        private const string c_NAME_ITEMPRICING_SALESDISCOUNTS = "ItemPricing_SalesDiscounts";

        private const bool c_DEFAULT_ITEMPRICING_SALESNET = false;
        private const string c_NAME_ITEMPRICING_SALESNET = "ItemPricing_SalesNet";

        private const bool c_DEFAULT_ITEMPRICING_VAT = false;
        private const string c_NAME_ITEMPRICING_VAT = "ItemPricing_VAT";

        #endregion Orders > ItemPricing : ItemPricingConfig

        #region Orders > HeaderPricing : HeaderPricingConfig

        /// <summary>
        /// Works like m_ipcfg: a fixed instance whose six header flags are changed in place and
        /// mapped by the HeaderPricing constants below to registry values.
        /// </summary>
        private readonly HeaderPricingConfig m_hpcfg;

        /// <summary>
        /// All six header pricing flags default to off.
        /// </summary>
        private const bool c_DEFAULT_HEADERPRICING_PURCHASETOTALGROSS = false;
        private const string c_NAME_HEADERPRICING_PURCHASETOTALGROSS = "HeaderPricing_PurchaseTotalGross";

        private const bool c_DEFAULT_HEADERPRICING_PURCHASETOTALNET = false;
        private const string c_NAME_HEADERPRICING_PURCHASETOTALNET = "HeaderPricing_PurchaseTotalNet";

        private const bool c_DEFAULT_HEADERPRICING_SALESTOTALGROSS = false;
        private const string c_NAME_HEADERPRICING_SALESTOTALGROSS = "HeaderPricing_SalesTotalGross";

        private const bool c_DEFAULT_HEADERPRICING_SALESTOTALNET = false;
        private const string c_NAME_HEADERPRICING_SALESTOTALNET = "HeaderPricing_SalesTotalNet";

        private const bool c_DEFAULT_HEADERPRICING_HEADERDISCOUNTS = false;
        private const string c_NAME_HEADERPRICING_HEADERDISCOUNTS = "HeaderPricing_HeaderDiscounts";

        private const bool c_DEFAULT_HEADERPRICING_HEADERNET = false;
        private const string c_NAME_HEADERPRICING_HEADERNET = "HeaderPricing_HeaderNet";

        #endregion Orders > HeaderPricing : HeaderPricingConfig

        #region Registry Key Paths

        /// <summary>
        /// Path for main OEX plugin registry key (without "HKEY_CURRENT_USER\" and without any sub keys of its own).
        /// </summary>
        private readonly string m_RegistryPath;

        /// <summary>
        /// Constant denoting the 'root' of the registry node HKEY_LOCAL_MACHINE.
        /// </summary>
        private const string c_HKLM = "HKEY_LOCAL_MACHINE";

        /// <summary>
        /// Constant denoting the 'root' of the registry node HKEY_CURRENT_USER.
        /// </summary>
        private const string c_HKCU = "HKEY_CURRENT_USER";

        #endregion Registry Key Paths

        #endregion datamembers

        #region properties

        #region Orders > SpecVersionID : OexOrdersSpecVersion

        /// <summary>
        /// Setting this or any other setting property changes only the in-memory value. Nothing
        /// reaches the registry until WriteToRegistry is called, and ReadFromRegistry overwrites
        /// the value.
        /// </summary>
        public OexOrdersSpecVersion SpecVersion
        {
            get
            {
                return this.m_SpecVersion;
            }
            set
            {
                this.m_SpecVersion = value;
            }
        }

        #endregion Orders > SpecVersionID : OexOrdersSpecVersion

        #region Orders > TestTransferMode : bool

        public bool TestTransferMode
        {
            get
            {
                return this.m_TestTransferMode;
            }
            set
            {
                this.m_TestTransferMode = value;
            }
        }

        #endregion Orders > TestTransferMode : bool

        #region Orders > ValidateXml : bool

        public bool ValidateXml
        {
            get
            {
                return this.m_ValidateXml;
            }
            set
            {
                this.m_ValidateXml = value;
            }
        }

        #endregion Orders > ValidateXml : bool

        #region Orders > ExportPerMan : bool

        public bool ExportPerMan
        {
            get
            {
                return this.m_ExportPerMan;
            }
            set
            {
                this.m_ExportPerMan = value;
            }
        }

        #endregion Orders > ExportPerMan : bool

        #region Orders > UseDefExpPath : bool

        public bool UseDefExpPath
        {
            get
            {
                return this.m_UseDefExpPath;
            }
            set
            {
                this.m_UseDefExpPath = value;
            }
        }

        #endregion Orders > UseDefExpPath : bool

        #region Orders > DefExportPath : string

        public string DefExportPath
        {
            get
            {
                return this.m_DefExportPath;
            }
            set
            {
                this.m_DefExportPath = value;
            }
        }

        #endregion Orders > DefExportPath : string


        #region Orders > ExportStructure : bool

        public bool ExportStructure
        {
            get
            {
                return this.m_ExportStructure;
            }
            set
            {
                this.m_ExportStructure = value;
            }
        }

        #endregion Orders > ExportStructure : bool


        #region Orders > ExportMinStructure : bool

        public bool ExportMinStructure
        {
            get
            {
                return this.m_ExportMinStructure;
            }
            set
            {
                this.m_ExportMinStructure = value;
            }
        }

        #endregion Orders > ExportMinStructure : bool


        #region Orders > ExportGeneratedImages : bool

        public bool ExportGeneratedImages
        {
            get
            {
                return this.m_ExportGeneratedImages;
            }
            set
            {
                this.m_ExportGeneratedImages = value;
            }
        }

        #endregion Orders > ExportGeneratedImages : bool


        #region Orders > ItemPricing : ItemPricingConfig

        /// <summary>
        /// Returns the instance held in m_ipcfg rather than a copy, so changes made through it are
        /// the ones WriteToRegistry later validates and stores.
        /// </summary>
        public ItemPricingConfig ItemPricingCfg
        {
            get
            {
                return this.m_ipcfg;
            }
        }

        #endregion Orders > ItemPricing : ItemPricingConfig


        #region Orders > HeaderPricing : HeaderPricingConfig

        /// <summary>
        /// Returns the instance held in m_hpcfg rather than a copy, so header flag changes made
        /// through it are written by WriteToRegistry.
        /// </summary>
        public HeaderPricingConfig HeaderPricingCfg
        {
            get
            {
                return this.m_hpcfg;
            }
        }

        #endregion Orders > HeaderPricing : HeaderPricingConfig

        #endregion properties

        #region ctor

        #region documentation
        /// <summary>
        /// .ctor
        /// </summary>
        /// <param name="p_vendorkey">
        /// <para>The vendor key which will be part of the registry path (as few levels below 'HKEY_CURRENT_USER').</para>
        /// </param>
        /// <param name="p_appkey">
        /// <para>The application key which will be part of the registry path (as few levels below 'HKEY_CURRENT_USER').
        /// Should be the same app key that's part of 'HKEY_CURRENT_USER\Software\vendorkey\appkey\Plugins\OEXPlugin'.</para>
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// <para>p_vendorkey is a null reference.</para>
        /// <para>-or-</para>
        /// <para>p_appkey is a null reference.</para>
        /// </exception>
        #endregion documentation
        public RegistrySettingsClass(string p_vendorkey, string p_appkey)
        {
            // Only null is rejected here. An empty key passes the checks and leaves an empty
            // segment in the registry path.
            if (p_vendorkey == null)
            {
                throw new ArgumentNullException("p_vendorkey");
            }
            if (p_appkey == null)
            {
                throw new ArgumentNullException("p_appkey");
            }
            // For example, p_vendorkey "VendorA" and p_appkey "AppB" give
            // Software\VendorA\AppB\Plugins\OEXPlugin\Orders. The HKEY_CURRENT_USER root is not
            // stored here; the read and write helpers add it.
            this.m_RegistryPath = @"Software\" + p_vendorkey + @"\" + p_appkey + @"\Plugins\OEXPlugin\Orders";

            #region default values
            // These assignments repeat the c_DEFAULT constants, so an instance that is never read
            // from the registry behaves as if every value had been missing.
            this.m_SpecVersion = Factory.CreateNew_OexOrdersSpecVersion(SpecVersionID.v2_1_0_plus);
            this.m_TestTransferMode = false;
            this.m_ValidateXml = true;
            this.m_ExportPerMan = false;
            this.m_UseDefExpPath = false;
            this.m_DefExportPath = "";
            this.m_ExportStructure = false;
            this.m_ExportMinStructure = false;
            this.m_ExportGeneratedImages = false;

            // The item pricing object is reset with ApplyPreset_Nothing and then given each of its
            // seven persisted flags explicitly, so every flag has a known value before the first
            // read.
            this.m_ipcfg = ItemPricingConfigClass.CreateNewInstance(true);
            this.m_ipcfg.ApplyPreset_Nothing();
            this.m_ipcfg.ExportPurchaseGrossPrice = true;
            this.m_ipcfg.ExportPurchaseDiscounts = true;
            this.m_ipcfg.ExportPurchaseNetPrice = true;
            this.m_ipcfg.ExportSalesGrossPrice = false;
            this.m_ipcfg.ExportSalesDiscounts = false;
            this.m_ipcfg.ExportSalesNetPrice = false;
            this.m_ipcfg.ExportVAT = false;
            // Validation runs in non-restrictive mode only after all seven flags are set, so it
            // judges the finished combination rather than a half-set one.
            this.m_ipcfg.RestrictiveValidation = false;
            this.m_ipcfg.Validate();

            // Follows the same pattern as the item pricing object (preset, six explicit flags,
            // then non-restrictive validation), with every header flag off.
            this.m_hpcfg = HeaderPricingConfigClass.CreateNewInstance(true);
            this.m_hpcfg.ApplyPreset_Nothing();
            this.m_hpcfg.ExportPurchaseGrossPrice = false;
            this.m_hpcfg.ExportPurchaseNetPrice = false;
            this.m_hpcfg.ExportSalesGrossPrice = false;
            this.m_hpcfg.ExportSalesNetPrice = false;
            this.m_hpcfg.ExportHeaderDiscounts = false;
            this.m_hpcfg.ExportHeaderNetPrice = false;
            this.m_hpcfg.RestrictiveValidation = false;
            this.m_hpcfg.Validate();
            #endregion default values
        }

        #endregion ctor

        #region public IO methods

        /// <summary>
        /// Reads the spec version, the eight plain settings and the thirteen pricing flags, in that
        /// order, and returns true only if every one of the twenty-two values was found and usable.
        /// Every setting receives a value either way, because a missing one gets its default. On a
        /// first run with no stored settings, the method therefore returns false while leaving a
        /// complete default configuration.
        /// </summary>
        public bool ReadFromRegistry()
        {
            // Each step uses success &= with the non-short-circuit operator, so the right side is
            // always evaluated and later reads still happen after an earlier one has failed.
            bool success = true;
            bool bTemp;
            int nTemp = 5;
            // The version is first read as an integer into nTemp, because the stored DWORD has to
            // become a SpecVersionID before the factory can build the version object.
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_SPECVERSIONID, 5, ref nTemp);
            // If the factory rejects the integer with an ArgumentException, the version falls back
            // to v2_1_0_plus and the read counts as failed, so an out-of-range stored number still
            // leaves a usable version object.
            try { this.m_SpecVersion = Factory.CreateNew_OexOrdersSpecVersion((SpecVersionID)nTemp); }
            catch (System.ArgumentException) { this.m_SpecVersion = Factory.CreateNew_OexOrdersSpecVersion(SpecVersionID.v2_1_0_plus); success = false; }
            // The plain settings are passed by ref straight into their backing fields, so each
            // field is updated in place with either the stored value or its default.
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_TESTTRANSFERMODE, RegistrySettingsClass.c_DEFAULT_TESTTRANSFERMODE, ref this.m_TestTransferMode);
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_VALIDATEXML, RegistrySettingsClass.c_DEFAULT_VALIDATEXML, ref this.m_ValidateXml);
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_EXPORTPERMAN, RegistrySettingsClass.c_DEFAULT_EXPORTPERMAN, ref this.m_ExportPerMan);
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_USEDEFEXPPATH, RegistrySettingsClass.c_DEFAULT_USEDEFEXPPATH, ref this.m_UseDefExpPath);
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_DEFEXPORTPATH, RegistrySettingsClass.c_DEFAULT_DEFEXPORTPATH, ref this.m_DefExportPath);
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_EXPORTSTRUCTURE, RegistrySettingsClass.c_DEFAULT_EXPORTSTRUCTURE, ref this.m_ExportStructure);
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_EXPORTMINSTRUCTURE, RegistrySettingsClass.c_DEFAULT_EXPORTMINSTRUCTURE, ref this.m_ExportMinStructure);
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_EXPORTGENIMAGES, RegistrySettingsClass.c_DEFAULT_EXPORTGENIMAGES, ref this.m_ExportGeneratedImages);

            // The pricing flags are properties of the config object and cannot be passed by ref.
            // Each one therefore goes through bTemp: its value is copied out, bTemp is filled from
            // the registry or the default, and the result is copied back.
            bTemp = this.m_ipcfg.ExportPurchaseGrossPrice;
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_ITEMPRICING_PURCHASEGROSS, RegistrySettingsClass.c_DEFAULT_ITEMPRICING_PURCHASEGROSS, ref bTemp);
            this.m_ipcfg.ExportPurchaseGrossPrice = bTemp;

            bTemp = this.m_ipcfg.ExportPurchaseDiscounts;
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_ITEMPRICING_PURCHASEDISCOUNTS, RegistrySettingsClass.c_DEFAULT_ITEMPRICING_PURCHASEDISCOUNTS, ref bTemp);
            this.m_ipcfg.ExportPurchaseDiscounts = bTemp;

            bTemp = this.m_ipcfg.ExportPurchaseNetPrice;
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_ITEMPRICING_PURCHASENET, RegistrySettingsClass.c_DEFAULT_ITEMPRICING_PURCHASENET, ref bTemp);
            this.m_ipcfg.ExportPurchaseNetPrice = bTemp;

            bTemp = this.m_ipcfg.ExportSalesGrossPrice;
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_ITEMPRICING_SALESGROSS, RegistrySettingsClass.c_DEFAULT_ITEMPRICING_SALESGROSS, ref bTemp);
            this.m_ipcfg.ExportSalesGrossPrice = bTemp;

            bTemp = this.m_ipcfg.ExportSalesDiscounts;
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_ITEMPRICING_SALESDISCOUNTS, RegistrySettingsClass.c_DEFAULT_ITEMPRICING_SALESDISCOUNTS, ref bTemp);
            this.m_ipcfg.ExportSalesDiscounts = bTemp;

            bTemp = this.m_ipcfg.ExportSalesNetPrice;
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_ITEMPRICING_SALESNET, RegistrySettingsClass.c_DEFAULT_ITEMPRICING_SALESNET, ref bTemp);
            this.m_ipcfg.ExportSalesNetPrice = bTemp;

            bTemp = this.m_ipcfg.ExportVAT;
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_ITEMPRICING_VAT, RegistrySettingsClass.c_DEFAULT_ITEMPRICING_VAT, ref bTemp);
            this.m_ipcfg.ExportVAT = bTemp;

            // Validation runs only when the item config reports a change, and only after all seven
            // item flags have been read, so it sees the complete combination. Whatever Validate
            // adjusts stays in memory; it is not written back here.
            if (this.m_ipcfg.Changed)
            {
                this.m_ipcfg.RestrictiveValidation = false;
                this.m_ipcfg.Validate();
            }

            // The six header flags go through the same copy-out, read, copy-back sequence via
            // bTemp.
            bTemp = this.m_hpcfg.ExportPurchaseGrossPrice;
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_HEADERPRICING_PURCHASETOTALGROSS, RegistrySettingsClass.c_DEFAULT_HEADERPRICING_PURCHASETOTALGROSS, ref bTemp);
            this.m_hpcfg.ExportPurchaseGrossPrice = bTemp;

            bTemp = this.m_hpcfg.ExportPurchaseNetPrice;
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_HEADERPRICING_PURCHASETOTALNET, RegistrySettingsClass.c_DEFAULT_HEADERPRICING_PURCHASETOTALNET, ref bTemp);
            this.m_hpcfg.ExportPurchaseNetPrice = bTemp;

            bTemp = this.m_hpcfg.ExportSalesGrossPrice;
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_HEADERPRICING_SALESTOTALGROSS, RegistrySettingsClass.c_DEFAULT_HEADERPRICING_SALESTOTALGROSS, ref bTemp);
            this.m_hpcfg.ExportSalesGrossPrice = bTemp;

            bTemp = this.m_hpcfg.ExportSalesNetPrice;
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_HEADERPRICING_SALESTOTALNET, RegistrySettingsClass.c_DEFAULT_HEADERPRICING_SALESTOTALNET, ref bTemp);
            this.m_hpcfg.ExportSalesNetPrice = bTemp;

            bTemp = this.m_hpcfg.ExportHeaderDiscounts;
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_HEADERPRICING_HEADERDISCOUNTS, RegistrySettingsClass.c_DEFAULT_HEADERPRICING_HEADERDISCOUNTS, ref bTemp);
            this.m_hpcfg.ExportHeaderDiscounts = bTemp;

            bTemp = this.m_hpcfg.ExportHeaderNetPrice;
            success &= this.iReadSinglePluginKey(RegistrySettingsClass.c_NAME_HEADERPRICING_HEADERNET, RegistrySettingsClass.c_DEFAULT_HEADERPRICING_HEADERNET, ref bTemp);
            this.m_hpcfg.ExportHeaderNetPrice = bTemp;

            // As with the item flags, header validation waits until all six header values are in
            // place and runs only when the config reports a change.
            if (this.m_hpcfg.Changed)
            {
                this.m_hpcfg.RestrictiveValidation = false;
                this.m_hpcfg.Validate();
            }

            return success;
        }

        /// <summary>
        /// Tries to read a given key from the registry under the plugin node (HKCU), updates the given
        /// target variable with the value if actually found or else applies the given default value, all depending on the
        /// generic type T of the variables.
        /// </summary>
        /// <typeparam name="T">
        /// <para>The data type of the provided variables. The same type is used for 'p_default' and 'p_target'. Booleans
        /// are stored in the registry as integers.</para>
        /// </typeparam>
        /// <param name="p_valname">
        /// <para>The value name of the registry key to look for.</para>
        /// </param>
        /// <param name="p_default">
        /// <para>Default value to use if no value can be read from the registry.</para>
        /// </param>
        /// <param name="p_target">
        /// <para>Reference would be updated with either value read from registry or, if not successfull, the default value.</para>
        /// </param>
        private bool iReadSinglePluginKey<T>(string p_valname, T p_default, ref T p_target)
        {
            // Returns false only when no value could be read. For example, a DWORD of 1 under
            // ValidateXml gives true and 0 gives false, while a missing value sets p_target to
            // p_default and returns false.
            bool success = true;
            object objTemp = this.iReadRegKey(m_RegistryPath, p_valname);
            if (objTemp != null)
            {
                // The runtime test on the boxed default selects the bool path, because booleans
                // are stored as integers and a stored Int32 cannot be unboxed directly as bool.
                if (p_default is bool)
                {
                    // Any nonzero integer counts as true. The double cast through object turns the
                    // bool into T, since the compiler allows no direct conversion from bool to a
                    // generic T.
                    p_target = (T)(object)(iDynamicCast<int>(objTemp) != 0);
                }
                else
                {
                    // Other types, such as the string export path and the integer read for the
                    // spec version, are unboxed unchanged.
                    p_target = iDynamicCast<T>(objTemp);
                }
            }
            else
            {
                p_target = p_default;
                success = false;
            }
            return success;
        }

        private T iDynamicCast<T>(object p_obj)
        {
            // This is an unboxing cast, so the object must already be of type T. A DWORD value
            // arrives as Int32 and a string value as String; any other pairing throws
            // InvalidCastException at this point.
            return (T)p_obj;
        }

        /// <summary>
        /// Reads a single key from any location in registry.
        /// </summary>
        /// <param name="p_regkey">
        /// <para>Registry path relative to HKEY_CURRENT_USER registry folder.</para>
        /// </param>
        /// <param name="p_valname">
        /// <para>Value name of the key to search under given registry path.</para>
        /// </param>
        /// <returns>
        /// <para>An object of either type System.Int32 or System.String or null (if no value could be read).</para>
        /// </returns>
        private object iReadRegKey(string p_regkey, string p_valname)
        {
            // Security, I/O and argument errors all become null, so callers treat an unreadable
            // value exactly like a missing one.
            try
            {
                // Registry.GetValue returns null when the key path does not exist, and the
                // supplied null default when only the value name is absent, so both cases reach
                // the caller as null.
                return Registry.GetValue(c_HKCU + @"\" + p_regkey, p_valname, null);
            }
            catch (System.Security.SecurityException) { return null; }
            catch (System.IO.IOException) { return null; }
            catch (System.ArgumentException) { return null; }
        }
        #endregion public IO methods

        #region public methods

        /// <summary>
        /// Write all values of the variables (property setters) to the registry.
        /// </summary>
        public bool WriteToRegistry()
        {
            // Writes the same twenty-two values in the same order as ReadFromRegistry and returns
            // true only if every write succeeded. The non-short-circuit & in each chain makes
            // every write happen even after one has failed, so a single rejected value does not
            // stop the rest.
            bool success = true;

            // Booleans are passed with RegistryValueKind.DWord, which stores them as 1 or 0 to
            // match the nonzero test used when reading. The spec version is written as its ID
            // converted to uint.
            success &=  
            iTryToWriteRegKey(RegistrySettingsClass.c_NAME_SPECVERSIONID, (uint)this.SpecVersion.ID, RegistryValueKind.DWord) &
            iTryToWriteRegKey(RegistrySettingsClass.c_NAME_TESTTRANSFERMODE, this.TestTransferMode, RegistryValueKind.DWord) &
            iTryToWriteRegKey(RegistrySettingsClass.c_NAME_VALIDATEXML, this.ValidateXml, RegistryValueKind.DWord) &
            iTryToWriteRegKey(RegistrySettingsClass.c_NAME_EXPORTPERMAN, this.ExportPerMan, RegistryValueKind.DWord) &
            iTryToWriteRegKey(RegistrySettingsClass.c_NAME_USEDEFEXPPATH, this.UseDefExpPath, RegistryValueKind.DWord) &
            iTryToWriteRegKey(RegistrySettingsClass.c_NAME_DEFEXPORTPATH, this.DefExportPath, RegistryValueKind.String) &
            iTryToWriteRegKey(RegistrySettingsClass.c_NAME_EXPORTSTRUCTURE, this.ExportStructure, RegistryValueKind.DWord) &
            iTryToWriteRegKey(RegistrySettingsClass.c_NAME_EXPORTMINSTRUCTURE, this.ExportMinStructure, RegistryValueKind.DWord) &
            iTryToWriteRegKey(RegistrySettingsClass.c_NAME_EXPORTGENIMAGES, this.ExportGeneratedImages, RegistryValueKind.DWord)
            ;
            // The item flags are validated before they are written, so the registry receives them
            // as they stand after validation rather than as callers last set them.
            if (this.m_ipcfg.Changed)
            {
                this.m_ipcfg.RestrictiveValidation = false;
                this.m_ipcfg.Validate();
            }
            success &=  
            iTryToWriteRegKey(RegistrySettingsClass.c_NAME_ITEMPRICING_PURCHASEGROSS, this.m_ipcfg.ExportPurchaseGrossPrice, RegistryValueKind.DWord) &
            iTryToWriteRegKey(RegistrySettingsClass.c_NAME_ITEMPRICING_PURCHASEDISCOUNTS, this.m_ipcfg.ExportPurchaseDiscounts, RegistryValueKind.DWord) &
            iTryToWriteRegKey(RegistrySettingsClass.c_NAME_ITEMPRICING_PURCHASENET, this.m_ipcfg.ExportPurchaseNetPrice, RegistryValueKind.DWord) &
            iTryToWriteRegKey(RegistrySettingsClass.c_NAME_ITEMPRICING_SALESGROSS, this.m_ipcfg.ExportSalesGrossPrice, RegistryValueKind.DWord) &
            iTryToWriteRegKey(RegistrySettingsClass.c_NAME_ITEMPRICING_SALESDISCOUNTS, this.m_ipcfg.ExportSalesDiscounts, RegistryValueKind.DWord) &
            iTryToWriteRegKey(RegistrySettingsClass.c_NAME_ITEMPRICING_SALESNET, this.m_ipcfg.ExportSalesNetPrice, RegistryValueKind.DWord) &
            iTryToWriteRegKey(RegistrySettingsClass.c_NAME_ITEMPRICING_VAT, this.m_ipcfg.ExportVAT, RegistryValueKind.DWord)
            ;
            // Header validation likewise runs just before the six header writes, and only when the
            // header config reports a change.
            if (this.m_hpcfg.Changed)
            {
                this.m_hpcfg.RestrictiveValidation = false;
                this.m_hpcfg.Validate();
            }
            // The last chain is folded straight into the return value and keeps the same behavior:
            // every write runs.
            return success &
                iTryToWriteRegKey(RegistrySettingsClass.c_NAME_HEADERPRICING_PURCHASETOTALGROSS, this.m_hpcfg.ExportPurchaseGrossPrice, RegistryValueKind.DWord) &
                iTryToWriteRegKey(RegistrySettingsClass.c_NAME_HEADERPRICING_PURCHASETOTALNET, this.m_hpcfg.ExportPurchaseNetPrice, RegistryValueKind.DWord) &
                iTryToWriteRegKey(RegistrySettingsClass.c_NAME_HEADERPRICING_SALESTOTALGROSS, this.m_hpcfg.ExportSalesGrossPrice, RegistryValueKind.DWord) &
                iTryToWriteRegKey(RegistrySettingsClass.c_NAME_HEADERPRICING_SALESTOTALNET, this.m_hpcfg.ExportSalesNetPrice, RegistryValueKind.DWord) &
                iTryToWriteRegKey(RegistrySettingsClass.c_NAME_HEADERPRICING_HEADERDISCOUNTS, this.m_hpcfg.ExportHeaderDiscounts, RegistryValueKind.DWord) &
                iTryToWriteRegKey(RegistrySettingsClass.c_NAME_HEADERPRICING_HEADERNET, this.m_hpcfg.ExportHeaderNetPrice, RegistryValueKind.DWord);
        }


        /// <summary>
        /// Tries to write a given key to the registry under the plugin node (HKCU).
        /// </summary>
        private bool iTryToWriteRegKey(string p_keyname, object p_value, RegistryValueKind p_type)
        {
            // Returns true unless one of the four caught exceptions occurs, in which case the
            // value is skipped and false is returned.
            bool success = true;
            try
            {
                // Uses the same HKEY_CURRENT_USER path as the read helper. Registry.SetValue
                // creates the key path when it is missing, so the first save needs no prior setup.
                Registry.SetValue(c_HKCU + @"\" + this.m_RegistryPath, p_keyname, p_value, p_type);
            }
            catch (System.Security.SecurityException) { success = false; }
            catch (System.UnauthorizedAccessException) { success = false; }
            catch (System.ArgumentNullException) { success = false; }
            catch (System.ArgumentException) { success = false; }
            return success;
        }

        #endregion public methods
    }
}

/*
 * Holds the switches that decide which purchase, sales, discount, VAT and header prices an order
 * export writes, plus a small holder describing one registry value. RegistryEntryClass only stores
 * what its factory is given and exposes it read-only. Each pricing config class raises its own
 * m_changed flag in every property setter. When that flag is set, Validate repairs contradictory
 * combinations: in restrictive mode it switches off the dependent option, otherwise it switches on
 * what that option needs. Presets and SetContentFrom write fields directly and then call Validate,
 * and new instances start from the default preset with restrictive validation unless a flag says
 * otherwise.
 */
using System;
using Microsoft.Win32;

namespace RenraDex.OexOrders.Config
{
  #region RegistryEntry-Klasse, holt/setzt Registry-Werte

  /// <summary>
  /// Describes one registry value: where it lives, its current and default value, and both its
  /// registry kind and its .NET type; nothing in this class writes the fields after construction.
  /// </summary>
  internal class RegistryEntryClass : RegistryEntry
  {
    private RegistryEntryClass(String p_subpath, String p_keyname, object p_value, object p_defaultvalue,
                               RegistryValueKind p_reg_type, System.Type p_dotnet_type)
    {
      m_subpath = p_subpath;
      m_keyname = p_keyname;
      m_value = p_value;
      m_default = p_defaultvalue;
      m_type_dotnet = p_dotnet_type;
      m_type_reg = p_reg_type;
    }

    #region Registry-Settings (Eigenschaften)
    private String m_subpath;
    public String SubPath
    {
      get { return m_subpath; }
    }

    private String m_keyname;
    public String KeyName
    {
      get { return m_keyname; }
    }

    private object m_value;
    public object Value
    {
      get { return m_value; }
    }

    private object m_default;
    public object DefaultValue
    {
      get { return m_default; }
    }

    private RegistryValueKind m_type_reg;
    public RegistryValueKind Type_Registry
    {
      get { return m_type_reg; }
    }

    private System.Type m_type_dotnet;
    public System.Type Type_DotNET
    {
      get { return m_type_dotnet; }
    }
    #endregion

    /// <summary>
    /// The constructor is private, so this factory is the only way to build one, and callers
    /// receive it as the RegistryEntry base type. No argument is checked, so nulls are stored as
    /// given.
    /// </summary>
    public static RegistryEntry CreateNewInstance(String p_subpath, String p_keyname,
                                                  object p_value, object p_defaultvalue,
                                                  RegistryValueKind p_reg_type, System.Type p_dotnet_type)
    {
      return new RegistryEntryClass(p_subpath, p_keyname, p_value, p_defaultvalue, p_reg_type, p_dotnet_type);
    }
  }

  #endregion


  /// <summary>
  /// Export switches for document-level prices and header discounts. After a validation pass,
  /// header discounts being on means the mode is not None and both sales gross and net prices are
  /// on. Header discounts being off means the mode is None.
  /// </summary>
  internal class HeaderPricingConfigClass : HeaderPricingConfig
  {
    #region private ctor and sync infrastructure
    private HeaderPricingConfigClass()
      : this(true)
    { }
    
    /// <summary>
    /// Starts true so that the first Validate, run from the constructor's preset, really checks the
    /// fields; every setter raises it again and iValidate clears it.
    /// </summary>
    bool m_changed = true;
    
    private HeaderPricingConfigClass(bool p_restrictive)
    {
      m_restrictive = p_restrictive;
      // Runs after m_restrictive is assigned, so the initial validation already uses the requested
      // mode.
      ApplyPreset_Default();
    }
    #endregion

    public static HeaderPricingConfig CreateNewInstance()
    {
      return new HeaderPricingConfigClass();
    }

    public static HeaderPricingConfig CreateNewInstance(bool p_restrictive)
    {
      return new HeaderPricingConfigClass(p_restrictive);
    }

    /// <summary>
    /// Copies only the four purchase and sales price flags, and does so through the setters, so
    /// m_changed is raised and Validate re-checks them; header discount settings stay as they are.
    /// Example: restrictive, header discounts on, item config with ExportSalesNetPrice false →
    /// Validate turns header discounts off and sets the mode to None.
    /// </summary>
    public void ApplyFromItemPricingCfg(ItemPricingConfig p_ipcfg)
    {
      if (p_ipcfg == null) { throw new System.ArgumentNullException("p_ipcfg"); }
      ExportPurchaseGrossPrice = p_ipcfg.ExportPurchaseGrossPrice;
      ExportPurchaseNetPrice   = p_ipcfg.ExportPurchaseNetPrice;
      ExportSalesGrossPrice    = p_ipcfg.ExportSalesGrossPrice;
      ExportSalesNetPrice      = p_ipcfg.ExportSalesNetPrice;
      Validate();
    }

    /// <summary>
    /// Writes the fields directly, so m_changed is not raised here; Validate only re-checks them if
    /// the flag was already set, as it is during construction.
    /// </summary>
    public void ApplyPreset_Default()
    {
      m_purchase_gross_price = true;
      m_purchase_net_price = true;
      m_sales_gross_price = true;
      m_sales_net_price = true;
      m_header_discounts = true;
      m_header_discount_expmode = DiscountExportMode.PercentageAndAbsolute;
      m_header_net_price = true;
      Validate();
    }

    /// <summary>
    /// Sets the same values as ApplyPreset_Default.
    /// </summary>
    public void ApplyPreset_Completely()
    {
      m_purchase_gross_price = true;
      m_purchase_net_price = true;
      m_sales_gross_price = true;
      m_sales_net_price = true;
      m_header_discounts = true;
      m_header_discount_expmode = DiscountExportMode.PercentageAndAbsolute;
      m_header_net_price = true;
      Validate();
    }

    /// <summary>
    /// Turns every switch off with mode None, a combination iValidate leaves untouched.
    /// </summary>
    public void ApplyPreset_Nothing()
    {
      m_purchase_gross_price = false;
      m_purchase_net_price = false;
      m_sales_gross_price = false;
      m_sales_net_price = false;
      m_header_discounts = false;
      m_header_discount_expmode = DiscountExportMode.None;
      m_header_net_price = false;
      Validate();
    }

    
    /// <summary>
    /// True while setter changes are waiting for validation; any finished Validate call leaves it
    /// false.
    /// </summary>
    public bool Changed
    {
      get { return m_changed; }
    }

    #region Properties defining detailed settings
    private const bool c_DEFAULT_PURCHASE_GROSS_PRICE = true;      private bool m_purchase_gross_price;
    private const bool c_DEFAULT_PURCHASE_NET_PRICE   = true;      private bool m_purchase_net_price;

    private const bool c_DEFAULT_SALES_GROSS_PRICE    = true;      private bool m_sales_gross_price;
    private const bool c_DEFAULT_SALES_NET_PRICE      = true;      private bool m_sales_net_price;

    private const DiscountExportMode c_DEFAULT_HEADER_DISCOUNT_EXPMODE = DiscountExportMode.PercentageAndAbsolute;
                                                                   private DiscountExportMode m_header_discount_expmode;
    private const bool c_DEFAULT_HEADER_DISCOUNTS     = true;      private bool m_header_discounts;
    private const bool c_DEFAULT_HEADER_NET_PRICE     = true;      private bool m_header_net_price;

    #region PURCHASE
    public bool ExportPurchaseGrossPrice
    {
      get { return m_purchase_gross_price; }
      set { m_purchase_gross_price = value; m_changed = true; }
    }

    public bool ExportPurchaseNetPrice
    {
      get { return m_purchase_net_price; }
      set { m_purchase_net_price = value; m_changed = true; }
    }
    #endregion

    #region SALES
    public bool ExportSalesGrossPrice
    {
      get { return m_sales_gross_price; }
      set { m_sales_gross_price = value; m_changed = true; }
    }

    public bool ExportSalesNetPrice
    {
      get { return m_sales_net_price; }
      set { m_sales_net_price = value; m_changed = true; }
    }
    #endregion
    
    #region HEADER PRICING
    public DiscountExportMode HeaderDiscountExportMode
    {
      get { return m_header_discount_expmode; }
      set { m_header_discount_expmode = value; m_changed = true; }
    }
    public bool ExportHeaderDiscounts
    {
      get { return m_header_discounts; }
      set { m_header_discounts = value; m_changed = true; }
    }
    public bool ExportHeaderNetPrice
    {
      get { return m_header_net_price; }
      set { m_header_net_price = value; m_changed = true; }
    }
    #endregion
    #endregion


    #region count
    private const bool c_DEFAULT_RESTRICTIVE = true;
    private bool m_restrictive;
    /// <summary>
    /// Changing the mode does not raise m_changed, so it only takes effect at the next Validate
    /// that finds pending changes.
    /// </summary>
    public bool RestrictiveValidation
    {
      get { return m_restrictive; }
      set { m_restrictive = value; }
    }
    
    /// <summary>
    /// Returns true only when validation had to alter a setting. It returns false when nothing was
    /// pending or everything was already consistent.
    /// </summary>
    public bool Validate()
    {
      return iValidate(m_restrictive);      
    }

    /// <summary>
    /// Writes the fields directly, bypassing the setters, then marks the settings changed and
    /// validates them.
    /// </summary>
    public void SetContentFrom(HeaderPricingConfig p_hpcfg)
    {
      if (p_hpcfg == null) { throw new System.ArgumentNullException("p_hpcfg"); }
      m_purchase_gross_price = p_hpcfg.ExportPurchaseGrossPrice; 
      m_purchase_net_price   = p_hpcfg.ExportPurchaseNetPrice;
      m_sales_gross_price    = p_hpcfg.ExportSalesGrossPrice;
      m_sales_net_price      = p_hpcfg.ExportSalesNetPrice;
      m_header_discounts         = p_hpcfg.ExportHeaderDiscounts;
      m_header_discount_expmode  = p_hpcfg.HeaderDiscountExportMode;
      m_header_net_price         = p_hpcfg.ExportHeaderNetPrice;
      // Needed because the direct field writes above bypass the setters; without it iValidate
      // could return early and keep a copied contradictory combination.
      m_changed = true;
      Validate();
    }

    /// <summary>
    /// Clears m_changed before the repairs so that any setter called during them raises it again.
    /// l_changed then reports whether a repair happened, and the flag is cleared once more.
    /// </summary>
    private bool iValidate(bool p_restrictive)
    {
      bool l_changed = false;
      if (!m_changed) { return l_changed; }
      m_changed = false;

      // Discounts are on but have no export mode: restrictive mode drops the discounts, otherwise
      // PercentageAndAbsolute is chosen.
      if (ExportHeaderDiscounts && HeaderDiscountExportMode == DiscountExportMode.None)
      {
        if (p_restrictive) { ExportHeaderDiscounts = false; }
        else { HeaderDiscountExportMode = DiscountExportMode.PercentageAndAbsolute; }
      }

      if (ExportHeaderDiscounts) 
      {
        // Header discounts need both sales prices. Example: non-restrictive, discounts on, sales
        // net price off → both sales flags become true and Validate returns true.
        if (!ExportSalesGrossPrice || !ExportSalesNetPrice)
        {
          if (p_restrictive)
          {
            ExportHeaderDiscounts = false;
            HeaderDiscountExportMode = DiscountExportMode.None;
          }
          else
          {
            ExportSalesGrossPrice = true; ExportSalesNetPrice = true;
          }
        }
      }

      // Final normalisation: whenever discounts end up off, including after the restrictive branch
      // of the first check, the mode becomes None.
      if (!ExportHeaderDiscounts) { HeaderDiscountExportMode = DiscountExportMode.None; }

      l_changed = m_changed;
      m_changed = false;
      return l_changed;
    }
    
    #endregion
  }


  /// <summary>
  /// Per-item export switches. Validation ties each discount flag to a non-None mode and to its
  /// gross price, and ties VAT to the sales net price. DetailLevel and the purchase net price are
  /// never checked.
  /// </summary>
  internal class ItemPricingConfigClass : ItemPricingConfig
  {
    #region private ctor and sync infrastructure
    private ItemPricingConfigClass()
      : this(true)
    { }
    
    /// <summary>
    /// Starts true so the constructor's first Validate really runs; setters raise it and iValidate
    /// clears it.
    /// </summary>
    bool m_changed = true;
    
    private ItemPricingConfigClass(bool p_restrictive)
    {
      m_restrictive = p_restrictive;
      ApplyPreset_Default();
    }
    #endregion

    public static ItemPricingConfig CreateNewInstance()
    {
      return new ItemPricingConfigClass();
    }

    public static ItemPricingConfig CreateNewInstance(bool p_restrictive)
    {
      return new ItemPricingConfigClass(p_restrictive);
    }

    public bool Changed
    {
      get { return m_changed; }
    }

    #region Properties defining detailed settings
    private const PricingExportDetails c_DEFAULT_DETAILS = PricingExportDetails.SingleAndTotal; private PricingExportDetails m_details;

    private const bool c_DEFAULT_PURCHASE_GROSS_PRICE    = true;  private bool m_purchase_gross_price;

    private const DiscountExportMode c_DEFAULT_PURCHASE_DISCOUNT_EXPMODE = DiscountExportMode.PercentageAndAbsolute;
                                                                   private DiscountExportMode m_purchase_discount_expmode;
    private const bool c_DEFAULT_PURCHASE_DISCOUNTS      = true;  private bool m_purchase_discounts;

    private const bool c_DEFAULT_PURCHASE_NET_PRICE      = true;  private bool m_purchase_net_price;

    private const bool c_DEFAULT_SALES_GROSS_PRICE       = true;  private bool m_sales_gross_price;

    private const DiscountExportMode c_DEFAULT_SALES_DISCOUNT_EXPMODE = DiscountExportMode.PercentageAndAbsolute;
                                                                   private DiscountExportMode m_sales_discount_expmode;
    private const bool c_DEFAULT_SALES_DISCOUNTS         = true;  private bool m_sales_discounts;

    private const bool c_DEFAULT_SALES_NET_PRICE         = true;  private bool m_sales_net_price;
    private const bool c_DEFAULT_VAT                     = true;  private bool m_vat;

    public PricingExportDetails DetailLevel
    {
      get { return m_details; }
      set { m_details = value; m_changed = true; }
    }

    #region PURCHASE
    public bool ExportPurchaseGrossPrice
    {
      get { return m_purchase_gross_price; }
      set { m_purchase_gross_price = value; m_changed = true; }
    }

    public DiscountExportMode PurchaseDiscountExportMode
    {
      get { return m_purchase_discount_expmode; }
      set { m_purchase_discount_expmode = value; m_changed = true; }
    }

    public bool ExportPurchaseDiscounts
    {
      get { return m_purchase_discounts; }
      set { m_purchase_discounts = value; m_changed = true; }
    }

    public bool ExportPurchaseNetPrice
    {
      get { return m_purchase_net_price; }
      set { m_purchase_net_price = value; m_changed = true; }
    }
    #endregion

    #region SALES
    public bool ExportSalesGrossPrice
    {
      get { return m_sales_gross_price; }
      set { m_sales_gross_price = value; m_changed = true; }
    }

    public DiscountExportMode SalesDiscountExportMode
    {
      get { return m_sales_discount_expmode; }
      set { m_sales_discount_expmode = value; m_changed = true; }
    }

    public bool ExportSalesDiscounts
    {
      get { return m_sales_discounts; }
      set { m_sales_discounts = value; m_changed = true; }
    }

    public bool ExportSalesNetPrice
    {
      get { return m_sales_net_price; }
      set { m_sales_net_price = value; m_changed = true; }
    }

    public bool ExportVAT
    {
      get { return m_vat; }
      set { m_vat = value; m_changed = true; }
    }
    #endregion
    #endregion


    #region count
    private const bool c_DEFAULT_RESTRICTIVE = true;
    private bool m_restrictive;
    /// <summary>
    /// Changing the mode does not raise m_changed and so does not by itself trigger a new check.
    /// </summary>
    public bool RestrictiveValidation
    {
      get { return m_restrictive; }
      set { m_restrictive = value; }
    }
    
    /// <summary>
    /// Returns true only when iValidate had to repair something since the last pending change.
    /// </summary>
    public bool Validate()
    {
      return iValidate(m_restrictive);      
    }

    /// <summary>
    /// Writes the fields directly, so Validate re-checks them only if m_changed was already set, as
    /// it is during construction.
    /// </summary>
    public void ApplyPreset_Default()
    {
      m_details = PricingExportDetails.SingleAndTotal;

      m_purchase_gross_price    = true;

      m_purchase_discounts      = true;
      m_purchase_discount_expmode = DiscountExportMode.PercentageAndAbsolute;

      m_purchase_net_price      = true;

      m_sales_gross_price       = true;

      m_sales_discounts         = true;
      m_sales_discount_expmode    = DiscountExportMode.PercentageAndAbsolute;

      m_sales_net_price         = true;

      m_vat                     = true;

      Validate();
    }
    
    /// <summary>
    /// Sets the same values as ApplyPreset_Default.
    /// </summary>
    public void ApplyPreset_Completely()
    {
      m_details = PricingExportDetails.SingleAndTotal;
      m_purchase_gross_price    = true;
      m_purchase_discounts      = true;
      m_purchase_discount_expmode = DiscountExportMode.PercentageAndAbsolute;
      m_purchase_net_price      = true;

      m_sales_gross_price     = true;
      m_sales_discounts       = true;
      m_sales_discount_expmode  = DiscountExportMode.PercentageAndAbsolute;
      m_sales_net_price       = true;
      m_vat = true;

      Validate();
    }

    /// <summary>
    /// Keeps the purchase side as in the default and turns sales prices, sales discounts and VAT
    /// off.
    /// </summary>
    public void ApplyPreset_PurchaseOnly()
    {
      m_details = PricingExportDetails.SingleAndTotal;
      m_purchase_gross_price    = true;
      m_purchase_discounts      = true;
      m_purchase_discount_expmode = DiscountExportMode.PercentageAndAbsolute;
      m_purchase_net_price      = true;

      m_sales_gross_price       = false;
      m_sales_discounts         = false;
      m_sales_discount_expmode    = DiscountExportMode.None;
      m_sales_net_price         = false;
      m_vat = false;
		
      Validate();
    }

    /// <summary>
    /// Keeps the sales side as in the default and turns purchase prices, purchase discounts and VAT
    /// off.
    /// </summary>
    public void ApplyPreset_SalesOnly()
    {
      m_details = PricingExportDetails.SingleAndTotal;
      m_purchase_gross_price    = false;
      m_purchase_discounts      = false;
      m_purchase_discount_expmode = DiscountExportMode.None;
      m_purchase_net_price      = false;

      m_sales_gross_price       = true;
      m_sales_discounts         = true;
      m_sales_discount_expmode    = DiscountExportMode.PercentageAndAbsolute;
      m_sales_net_price         = true;
      m_vat = false;
		
      Validate();
    }

    /// <summary>
    /// Everything off and both modes None, except DetailLevel, which stays SingleAndTotal.
    /// </summary>
    public void ApplyPreset_Nothing()
    {
      m_details = PricingExportDetails.SingleAndTotal;
      m_purchase_gross_price    = false;
      m_purchase_discounts      = false;
      m_purchase_discount_expmode = DiscountExportMode.None;
      m_purchase_net_price      = false;

      m_sales_gross_price       = false;
      m_sales_discounts         = false;
      m_sales_discount_expmode    = DiscountExportMode.None;
      m_sales_net_price         = false;
      
      m_vat = false;
      Validate();
    }
 


    /// <summary>
    /// Copies all fields directly, then marks the settings changed so Validate checks them.
    /// </summary>
    public void SetContentFrom(ItemPricingConfig p_ipcfg)
    {
      if (p_ipcfg == null) { throw new System.ArgumentNullException("p_ipcfg"); }
      m_details                   = p_ipcfg.DetailLevel;
      m_purchase_gross_price      = p_ipcfg.ExportPurchaseGrossPrice;
      m_purchase_discounts        = p_ipcfg.ExportPurchaseDiscounts;
      m_purchase_discount_expmode = p_ipcfg.PurchaseDiscountExportMode;
      m_purchase_net_price        = p_ipcfg.ExportPurchaseNetPrice;
      m_sales_gross_price         = p_ipcfg.ExportSalesGrossPrice;
      m_sales_discounts           = p_ipcfg.ExportSalesDiscounts;
      m_sales_discount_expmode    = p_ipcfg.SalesDiscountExportMode;
      m_sales_net_price           = p_ipcfg.ExportSalesNetPrice;
      m_vat                       = p_ipcfg.ExportVAT;
      // Needed because the direct writes skip the setters; otherwise iValidate could return early
      // and keep a contradictory copied state.
      m_changed = true;
      Validate();
    }

    /// <summary>
    /// Uses the same flag handling as the header version: the flag is cleared first, repairs made
    /// through setters raise it, and the final value becomes the return value.
    /// </summary>
    private bool iValidate(bool p_restrictive)
    {
      bool l_changed = false;
      if (!m_changed) { return l_changed; }
      m_changed = false;

      // Runs before the gross-price check, so in restrictive mode a missing mode already turns the
      // discounts off and the next block is skipped.
      if (ExportPurchaseDiscounts && PurchaseDiscountExportMode == DiscountExportMode.None)
      {
        if (p_restrictive) { ExportPurchaseDiscounts = false; }
        else { PurchaseDiscountExportMode = DiscountExportMode.PercentageAndAbsolute; }
      }

      // Purchase discounts need the purchase gross price. Example: non-restrictive with discounts
      // on and gross off → gross turned on. Restrictive → discounts off and mode None.
      if (ExportPurchaseDiscounts && !ExportPurchaseGrossPrice)
      {
        if (p_restrictive) 
        {
          ExportPurchaseDiscounts = false;
          PurchaseDiscountExportMode = DiscountExportMode.None;
        }
        else { ExportPurchaseGrossPrice = true; }
      }

      // Normalises the mode to None whenever purchase discounts end up off.
      if (!ExportPurchaseDiscounts) { PurchaseDiscountExportMode = DiscountExportMode.None; }


      // Sales discounts follow the same two rules and the same order as the purchase side.
      if (ExportSalesDiscounts && SalesDiscountExportMode == DiscountExportMode.None)
      {
        if (p_restrictive) { ExportSalesDiscounts = false; }
        else { SalesDiscountExportMode = DiscountExportMode.PercentageAndAbsolute; }
      }

      if (ExportSalesDiscounts && !ExportSalesGrossPrice) 
      {
        if (p_restrictive)
        {
          ExportSalesDiscounts = false;
          SalesDiscountExportMode = DiscountExportMode.None;
        }
        else { ExportSalesGrossPrice = true; }
      }

      if (!ExportSalesDiscounts) { SalesDiscountExportMode = DiscountExportMode.None; }


      // VAT depends only on the sales net price. Example: restrictive, VAT on, sales net off → VAT
      // off and Validate returns true; non-restrictive → sales net price turned on.
      if (ExportVAT && !ExportSalesNetPrice)
      {
        if (p_restrictive) { ExportVAT = false; }
        else { ExportSalesNetPrice = true; }
      }
      
      l_changed = m_changed;
      m_changed = false;
      return l_changed;
    }
    
    #endregion
  }
}

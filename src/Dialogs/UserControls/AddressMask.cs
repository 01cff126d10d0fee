using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using RenraDex.OexOrders.ProjectData;

namespace RenraDex.Dialogs.UserControls
{
  internal partial class AddressMask : UserControl
  {
    // tag for "AddressEntry" xml node
    private const string c_TAG_DEFAULTADDRESS = "AddressEntry";


    #region Fields

    // "master" address (usually the vendor)
    private bool m_is_master;

    // allow disabling check box (vendor contact is always enabled)
    private bool m_always_enabled;

    // name of table
    private string m_name;


    #endregion Fields

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="AddressMask"/> class.
    /// </summary>
    public AddressMask()
    {
      // InitializeComponent must run first, because iEnableControlElements touches the controls it
      // creates. Fields start disabled and are only enabled through CheckedChanged once the check
      // box state changes.
      InitializeComponent();

      // set default status for UI (fields are disabled by default)
      iEnableControlElements(false);
    }

    #endregion Constructors

    #region Private Implementation - Functions

    /// <summary>
    /// Save this table to file as 'template'
    /// </summary>
    private void SaveAsRestoreDefaults()
    {
      // get data from TL table
      tmpAddressEntry l_address = GetData();

      // convert data to XML
      XmlDocument l_doc = new XmlDocument();
      // The entry node becomes the document root, so the file holds a single element tagged
      // "AddressEntry". LoadRestoreDefaults reads it back by the same tag.
      XmlNode l_node = l_address.ToStdXml(l_doc, c_TAG_DEFAULTADDRESS);
      l_doc.AppendChild(l_node);

      // try to save XML file
      try
      {
        // get default path
        string l_path = iGetPathForDefaultAdressXml();

        // create directory if neccessary
        Directory.CreateDirectory(l_path);

        // compile path+filename
        l_path = l_path + "\\" + iGetFilenameForDefaultAdressXml();

        // save XML
        l_doc.Save(l_path);

      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Load RestoreDefaults
    /// </summary>
    private void LoadRestoreDefaults()
    {
      // This is declared outside the try so it can be used after the catch. The return in the
      // catch ensures it is assigned when reached.
      XmlDocument l_doc;

      try
      {
        // get default path
        string l_path = iGetPathForDefaultAdressXml();

        // create directory if it doesn't exist
        Directory.CreateDirectory(l_path);

        // compile path+filename
        l_path = l_path + "\\" + iGetFilenameForDefaultAdressXml();

        // create new document
        l_doc = new XmlDocument();
        // External resources referenced by the file, such as a DTD, are not fetched while loading.
        l_doc.XmlResolver = null;

        // load file
        l_doc.Load(l_path);
      }
      catch (Exception)
      {
        // If the file is missing or cannot be parsed as XML, the fields keep their current values
        // and nothing is reported.
        return;
      }

      // get data
      tmpAddressEntry l_address = new tmpAddressEntry(true);
      // This call is outside the try, so any exception it throws reaches the button handler.
      l_address.FromStdXml(l_doc, c_TAG_DEFAULTADDRESS);

      // display data
      SetData(l_address);
    }

    /// <summary>
    /// Gets the path to default address.
    /// </summary>
    /// <returns></returns>
    private string iGetPathForDefaultAdressXml()
    {
      // get application data folder
      return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
        + "\\PeltaVo\\pCon.basket\\plugins\\oex";
    }

    /// <summary>
    /// Gets the filename for default address XML.
    /// </summary>
    /// <returns></returns>
    private string iGetFilenameForDefaultAdressXml()
    {
      // XML filename
      return string.Format("DefaultAddress_{0}.xml", m_name);
    }

    #endregion Private Implementation - Functions

    #region Internal Implementation - Functions

    /// <summary>
    /// Initializes this control
    /// </summary>
    /// <param name="p_name"></param>
    /// <param name="p_always_enabled"></param>
    /// <param name="p_is_master"></param>
    internal void Initialize(string p_name, bool p_always_enabled, bool p_is_master)
    {
      // p_name
      if (string.IsNullOrEmpty(p_name))
      {
        throw new ArgumentNullException("p_name");
      }
      // The name selects the file for this mask's default address. For example, "Vendor" gives
      // "DefaultAddress_Vendor.xml", so each mask keeps its own default.
      m_name = p_name;

      // rest
      m_always_enabled = p_always_enabled;
      m_is_master = p_is_master;
    }

    /// <summary>
    /// Sets the data, displays the table this control is representing
    /// </summary>
    /// <param name="p_address"></param>
    internal void SetData(tmpAddressEntry p_address)
    {
      // the "show in export" flag
      chkBoxEnabled.Checked = p_address.ShowInExport;


      // display each field

      txtBoxAddressNo.Text = p_address.AddressNumber;
      txtBoxAddressILN.Text = p_address.AddressILN;

      // name
      txtBoxTitle.Text = p_address.Title;
      txtBoxFirstName.Text = p_address.FirstName;
      txtBoxLastName.Text = p_address.LastName;

      // name
      txtBoxName1.Text = p_address.Name1;
      txtBoxName2.Text = p_address.Name2;
      txtBoxName3.Text = p_address.Name3;
      txtBoxName4.Text = p_address.Name4;

      // street
      txtBoxStreet.Text = p_address.Street;
      txtBoxStreetNo.Text = p_address.StreetNo;

      // post code
      txtBoxPostalCode.Text = p_address.PostalCode;

      // landeskuerzel
      txtBoxCountryCode.Text = p_address.CountryCode;

      // ort
      txtBoxLocation.Text = p_address.Location;

      // "Postfachpostleitzahl"
      txtBoxPostalCodePOBox.Text = p_address.PostalCodePOBox;

      // "Postfach"
      txtBoxPOBox.Text = p_address.POBox;

    }

    /// <summary>
    /// Gets the data from the controls
    /// </summary>
    /// <returns></returns>
    internal tmpAddressEntry GetData()
    {
      // The object initializer runs after the constructor, so ShowInExport always follows the
      // check box, whatever the constructor argument sets.
      return new tmpAddressEntry(chkBoxEnabled.Checked)
      {
        // the "show in export" flag
        ShowInExport = chkBoxEnabled.Checked,


        // fill in all address fields (2D)

        AddressNumber = txtBoxAddressNo.Text
        , AddressILN = txtBoxAddressILN.Text

        // name
        , Title = txtBoxTitle.Text,
        FirstName = txtBoxFirstName.Text,
        LastName = txtBoxLastName.Text

        // name
        , Name1 = txtBoxName1.Text,
        Name2 = txtBoxName2.Text,
        Name3 = txtBoxName3.Text,
        Name4 = txtBoxName4.Text

        // street
        , Street = txtBoxStreet.Text,
        StreetNo = txtBoxStreetNo.Text

        // post code
        , PostalCode = txtBoxPostalCode.Text

        // landeskuerzel
        , CountryCode = txtBoxCountryCode.Text

        // ort
        , Location = txtBoxLocation.Text

        // "postfachpostleitzahl"
        , PostalCodePOBox = txtBoxPostalCodePOBox.Text

        // "postfach"
        , POBox = txtBoxPOBox.Text
      };
    }

    #endregion Internal Implementation - Functions

    #region Internal Implementation - Event Handling

    /// <summary>
    /// The 'enabled' on this address table was toggled
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void chkBoxEnabled_CheckedChanged(object sender, EventArgs e)
    {
      // This handler is wired only to chkBoxEnabled, so sender is always that check box.
      CheckBox l_box = (CheckBox)sender;

      // vendor is always enabled
      if (m_always_enabled)
      {
        if (!l_box.Checked)
        {
          // Setting Checked back to true raises CheckedChanged again. The nested call sees Checked
          // already true and does not reset it, so the recursion stops after one level.
          l_box.Checked = true;
        }
      }

      // disable address lines automatically, if 'enabled' flag is off
      iEnableControlElements(l_box.Checked);
    }

    /// <summary>
    /// Enables or disables the address input fields
    /// </summary>
    private void iEnableControlElements(bool p_enabled)
    {
      // always disabled: button DB query
      btnQueryDB.Enabled = false;

      // fields address number and address ILN

      txtBoxAddressNo.Enabled = p_enabled;
      txtBoxAddressILN.Enabled = p_enabled;

      // the address contents

      // name
      txtBoxTitle.Enabled = p_enabled;
      txtBoxName1.Enabled = p_enabled;
      txtBoxName2.Enabled = p_enabled;
      txtBoxName3.Enabled = p_enabled;
      txtBoxName4.Enabled = p_enabled;

      // street
      txtBoxStreet.Enabled = p_enabled;
      txtBoxStreetNo.Enabled = p_enabled;

      // country code
      txtBoxCountryCode.Enabled = p_enabled;

      // postcode and post box
      txtBoxPostalCode.Enabled = p_enabled;
      txtBoxLocation.Enabled = p_enabled;
      txtBoxPostalCodePOBox.Enabled = p_enabled;
      txtBoxPOBox.Enabled = p_enabled;

      // contact person
      txtBoxFirstName.Enabled = p_enabled;
      txtBoxLastName.Enabled = p_enabled;
    }

    /// <summary>
    /// Get Address defaults from database
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnQueryDB_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Wipes all data in this address 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="eventArgs"></param>
    private void btnWipeAllFields_Click(object sender, EventArgs eventArgs)
    {
      // generate empty Vendor and fill in fields (we will use the contructor to set initial UI enabled flags)
      tmpAddressEntry l_address = new tmpAddressEntry(m_always_enabled);

      // display empty data
      SetData(l_address);
    }

    /// <summary>
    /// Define default data set
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnDefineDefault_Click(object sender, EventArgs e)
    {
      SaveAsRestoreDefaults();
    }

    /// <summary>
    /// Restore default data set
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnRestoreDefault_Click(object sender, EventArgs e)
    {
      // SetData also sets the check box, which runs CheckedChanged. An always-enabled mask
      // therefore stays ticked even when the stored default says otherwise.
      LoadRestoreDefaults();
    }

    #endregion Internal Implementation - Event Handling

  }
}

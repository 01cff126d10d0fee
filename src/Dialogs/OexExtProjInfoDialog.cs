/*
 * Shows a modal WinForms dialog for editing one extended project data object: dealer data,
 * references, delivery, vendor data and eight address roles. The constructor builds the controls,
 * takes the caller's data object or creates a new one, filters the required manufacturer ids and
 * attaches input checks to the two dealer text boxes. It also keeps just one of the two vendor
 * tabs, chosen by the multifile flag. The Load handler sets up the address masks and then copies
 * the data object into the controls. OK copies the controls back, stores the data in the project
 * XML and forces the project's changed state before disposing; Cancel disposes without writing
 * anything back.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RALVOTIAServer;
using EAICOM;

namespace RenraDex.Dialogs
{
   internal class OexExtProjInfoDialog : System.Windows.Forms.Form
   {
      /// <summary>
      /// The object being edited, shared by both copy methods. It is the caller's own object when
      /// one is passed in, so the caller sees the edits once OK is pressed. Otherwise it is a fresh
      /// object built from the server application.
      /// </summary>
      private RenraDex.OexOrders.ProjectData.ExtProjData m_extprjdata;
      private System.ComponentModel.IContainer components;
      internal System.Windows.Forms.TabControl tabControlMain;
      internal System.Windows.Forms.TabPage tabGeneral;
      internal System.Windows.Forms.TabPage tabAddresses;
      internal System.Windows.Forms.Button btnOK;
      internal System.Windows.Forms.Button btnCancel;
      internal System.Windows.Forms.TabControl tabControlSub;
      internal System.Windows.Forms.TabPage tabOrderer;
      internal System.Windows.Forms.TabPage tabShipping;
      internal System.Windows.Forms.TabPage tabInvoice;
      internal System.Windows.Forms.TabPage tabRegulator;
      internal System.Windows.Forms.TabPage tabCarrier;
      internal System.Windows.Forms.TabPage tabSupplier;
      internal System.Windows.Forms.TabPage tabEndCustomer;
      internal System.Windows.Forms.TabPage tabSubsidary;
      internal RenraDex.Dialogs.UserControls.AddressMask addrMaskShipping;
      internal RenraDex.Dialogs.UserControls.AddressMask addrMaskOrderer;
      internal RenraDex.Dialogs.UserControls.AddressMask addrMaskInvoice;
      internal RenraDex.Dialogs.UserControls.AddressMask addrMaskRegulator;
      internal RenraDex.Dialogs.UserControls.AddressMask addrMaskCarrier;
      internal RenraDex.Dialogs.UserControls.AddressMask addrMaskSupplier;
      internal RenraDex.Dialogs.UserControls.AddressMask addrMaskEndCustomer;
      internal RenraDex.Dialogs.UserControls.AddressMask addrMaskSubsidary;
      private RALVOTIAServer.Application m_serverapp;
      private System.Windows.Forms.TabPage tabVendors;
      internal RenraDex.Dialogs.UserControls.VendorsMask vendorsMask;
      private System.Windows.Forms.CheckBox chkBoxPartialDelivery;
      /// <summary>
      /// Designer-created provider that every designer SetError and icon call uses. The runtime
      /// checks on the dealer boxes use their own providers from iCreateErrorProvider instead.
      /// </summary>
      private System.Windows.Forms.ErrorProvider errReqDeliveryDate;
      private System.Windows.Forms.PictureBox pictBoxCustomLogo;
      /// <summary>
      /// Result of RemoveInvalidManIds. It is null when the caller passed null, or an array that
      /// may be empty, and it is passed to vendorsMask.Initialize.
      /// </summary>
      private string[] m_requiredmanids;
      /// <summary>
      /// Decides whether the multi-vendor tab or the single default-vendor tab stays in the dialog.
      /// </summary>
      private bool m_multifile;
      private RenraDex.Dialogs.UserControls.DateMask dateReqDelivery;
      private RenraDex.Dialogs.UserControls.VendorMask vendorMask;
      internal System.Windows.Forms.TabPage tabDefaultVendor;
      private System.Windows.Forms.TextBox txtBoxReferenceDocument;
      internal System.Windows.Forms.GroupBox grpBoxReferences;
      private System.Windows.Forms.Label labelReferenceDocument;
      private System.Windows.Forms.Label labelReferenceLink;
      private System.Windows.Forms.GroupBox grpBoxDelivery;
      private System.Windows.Forms.TextBox txtBoxReferenceLink;
      private System.Windows.Forms.GroupBox grpBoxDealer;
      private System.Windows.Forms.Label labelDealerILN;
      private System.Windows.Forms.Label labelDealerOrderNumber;
      private System.Windows.Forms.TextBox txtBoxDealerILN;
      private System.Windows.Forms.TextBox txtBoxDealerOrderNumber;
      private System.Windows.Forms.TextBox txtBoxReferenceLinkDescr;
      private System.Windows.Forms.TextBox txtBoxReferenceDocumentDescr;
      private System.Windows.Forms.Label labelReferenceDocumentDescr;
      private System.Windows.Forms.Label labelReferenceLinkDescr;

      /// <summary>
      /// Delegates with null data, so the main constructor creates a new data object.
      /// </summary>
      public OexExtProjInfoDialog(RALVOTIAServer.Application p_serverapp,
                                  string[] p_requiredmanids,
                                  Boolean p_multifile,
                                  string p_params)
         : this(p_serverapp, null, p_requiredmanids, p_multifile, p_params)
      {  
      }

      public OexExtProjInfoDialog(RALVOTIAServer.Application p_serverapp,
                                  RenraDex.OexOrders.ProjectData.ExtProjData p_extprjdata,
                                  string[] p_requiredmanids,
                                  Boolean p_multifile,
                                  string p_params)
      {
         // Must run first, because every later line here touches controls that InitializeComponent
         // creates.
         InitializeComponent();
         // Every switch case in this method is empty, so the call currently changes nothing.
         InitializeCustomComponents();

         m_serverapp = p_serverapp;
         m_extprjdata = (null != p_extprjdata) ? p_extprjdata : new RenraDex.OexOrders.ProjectData.ExtProjData(m_serverapp);
         // Only ids that tmpVendorEntry.IsValidManId accepts are kept, in their original order.
         // For example, from three ids where the middle one is rejected, two remain.
         m_requiredmanids = RemoveInvalidManIds(p_requiredmanids);
         m_multifile = p_multifile;

         // Both vendor masks get the server application here, before the Load handler fills them
         // with data.
         vendorMask.Initialize(m_serverapp);
         vendorsMask.Initialize(m_serverapp, m_requiredmanids);

         iSetInputValidation();

         // The standard customization removes the logo image.
         if( RenraDex.OexOrders.OexProperties.Customization == RenraDex.OexOrders.OexCustomization.StandardOEX )
         {
            pictBoxCustomLogo.Image = null;
         }

         // A page removed from TabPages is hidden, but its mask still exists. Both copy methods
         // keep reading and writing the hidden mask as well.
         if(m_multifile)
         {
            tabControlMain.TabPages.Remove(tabDefaultVendor);
            tabControlMain.SelectTab(tabVendors);
         }
         else
         {
            tabControlMain.TabPages.Remove(tabVendors);
            tabControlMain.SelectTab(tabDefaultVendor);
         }
      }

      /// <summary>
      /// Gives each dealer text box its own error provider and an InputValidation object stored in
      /// the box's Tag. The shared handlers find the checker through Tag, so Tag must not be used
      /// for anything else on these boxes.
      /// </summary>
      private void iSetInputValidation()
      {
         RenraDex.OexOrders.InputValidation inputvalidation;
         System.Windows.Forms.ErrorProvider errorprovider;

         //---------------------
         errorprovider = iCreateErrorProvider(txtBoxDealerOrderNumber, true);
         // Order number uses _Char35 with the flag true; the ILN below uses _Char13 with false.
         inputvalidation = new RenraDex.OexOrders.InputValidation(RenraDex.OexOrders.OexDataTypes._Char35, errorprovider, true);
         txtBoxDealerOrderNumber.Tag = inputvalidation;
         txtBoxDealerOrderNumber.TextChanged += new EventHandler(txtBox_TextChanged);
         txtBoxDealerOrderNumber.Validating += new CancelEventHandler(txtBox_Validating);

         //---------------------
         errorprovider = iCreateErrorProvider(txtBoxDealerILN, true);
         inputvalidation = new RenraDex.OexOrders.InputValidation(RenraDex.OexOrders.OexDataTypes._Char13, errorprovider, false);
         txtBoxDealerILN.Tag = inputvalidation;
         txtBoxDealerILN.TextChanged += new EventHandler(txtBox_TextChanged);
         txtBoxDealerILN.Validating += new CancelEventHandler(txtBox_Validating);
      }
         
      /// <summary>
      /// The address masks are initialized with their role names before iCopyMemContent2Dialog
      /// calls SetData on them. The vendor sync runs last, after the vendor entries have been
      /// loaded.
      /// </summary>
      private void OexExtProjInfoDialog_Load(object sender, System.EventArgs e)
      {
         addrMaskOrderer.Initialize("Orderer", false, false);
         addrMaskShipping.Initialize("Shipping", false, false);
         addrMaskInvoice.Initialize("Invoice", false, false);
         addrMaskRegulator.Initialize("Regulator", false, false);
         addrMaskCarrier.Initialize("Carrier", false, false);
         addrMaskSupplier.Initialize("Supplier", false, false);
         addrMaskEndCustomer.Initialize("EndCustomer", false, false);
         addrMaskSubsidary.Initialize("Subsidary", false, false);

         iCopyMemContent2Dialog();

         vendorsMask.AutoSyncAndHighlightInconsistencies();
      }

      /// <summary>
      /// Nothing is copied back, so m_extprjdata keeps its values. The designer also sets this
      /// button's DialogResult to Cancel.
      /// </summary>
      private void btnCancel_Click(object sender, System.EventArgs e)
      {
         this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.Dispose();
      }

      /// <summary>
      /// Order matters. Copying must come before StoreInBskProjXml, or stale values are stored. The
      /// changed flag is set after the data has been written.
      /// </summary>
      private void btnOK_Click(object sender, System.EventArgs e)
      {
         iCopyDlgContent2Memory();
         m_extprjdata.StoreInBskProjXml();
         iSetBskChangedFlagExplicitly();

         this.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.Dispose();
      }

      /// <summary>
      /// No case changes any control, so every customization keeps the designer layout.
      /// </summary>
      private void InitializeCustomComponents()
      {
         switch(RenraDex.OexOrders.OexProperties.Customization)
         {
         case RenraDex.OexOrders.OexCustomization.StandardOEX:
            break;
         default:
            break;
         }
      }

      /// <summary>
      /// Mirror of iCopyDlgContent2Memory. A field added to one must be added to the other, or it
      /// will be shown but not saved, or saved without being shown.
      /// </summary>
      private void iCopyMemContent2Dialog()
      {
         //---------------------
         RenraDex.OexOrders.ProjectData.tmpDealerEntry tmpdealer = m_extprjdata.General.Dealer;
         this.txtBoxDealerILN.Text = tmpdealer.ILN;
         this.txtBoxDealerOrderNumber.Text = tmpdealer.OrderNumber;

         //---------------------
         RenraDex.OexOrders.ProjectData.tmpReferences tmpreferences = m_extprjdata.References;
         this.txtBoxReferenceLink.Text = tmpreferences.Link.Value;
         this.txtBoxReferenceLinkDescr.Text = tmpreferences.Link.Description;
         this.txtBoxReferenceDocument.Text = tmpreferences.Document.Value;
         this.txtBoxReferenceDocumentDescr.Text = tmpreferences.Document.Description;

         //---------------------
         RenraDex.OexOrders.ProjectData.tmpDeliveryEntry tmpdelentry = m_extprjdata.General.Delivery;
         this.chkBoxPartialDelivery.Checked = tmpdelentry.PartialDelivery;
         this.dateReqDelivery.SetData(tmpdelentry.RequestedDate);
         this.vendorMask.SetVendorData(m_extprjdata.General.Vendor);
         this.vendorMask.SetDescriptionData(m_extprjdata.General.Description);

         RenraDex.OexOrders.ProjectData.tmpVendors tmpvendors = m_extprjdata.Vendors;
         // The flag passed here is false, while Add in the reverse copy passes true. Its meaning
         // lies in the vendor classes.
         this.vendorsMask.SetVendorEntries(tmpvendors.Entries, false);

         RenraDex.OexOrders.ProjectData.tmpAddresses tmpaddrs = m_extprjdata.Addresses;
         this.addrMaskOrderer.SetData(tmpaddrs.Orderer);
         this.addrMaskShipping.SetData(tmpaddrs.Shipping);
         this.addrMaskInvoice.SetData(tmpaddrs.Invoice);
         this.addrMaskRegulator.SetData(tmpaddrs.Regulator);
         this.addrMaskCarrier.SetData(tmpaddrs.Carrier);
         this.addrMaskSupplier.SetData(tmpaddrs.Supplier);
         this.addrMaskEndCustomer.SetData(tmpaddrs.EndCustomer);
         this.addrMaskSubsidary.SetData(tmpaddrs.Subsidary);

         switch(RenraDex.OexOrders.OexProperties.Customization)
         {
         case RenraDex.OexOrders.OexCustomization.StandardOEX:
            break;
         default:
            break;
         }
      }

      /// <summary>
      /// Called only from btnOK_Click. It writes each control's value into m_extprjdata, section by
      /// section, in the same order the load copy reads them.
      /// </summary>
      private void iCopyDlgContent2Memory()
      {
         //---------------------
         RenraDex.OexOrders.ProjectData.tmpDealerEntry tmpdealer = m_extprjdata.General.Dealer;
         tmpdealer.ILN = this.txtBoxDealerILN.Text;
         tmpdealer.OrderNumber = this.txtBoxDealerOrderNumber.Text;

         //---------------------
         RenraDex.OexOrders.ProjectData.tmpReferences tmpreferences = m_extprjdata.References;
         tmpreferences.Link.Value = this.txtBoxReferenceLink.Text;
         tmpreferences.Link.Description = this.txtBoxReferenceLinkDescr.Text;
         tmpreferences.Document.Value = this.txtBoxReferenceDocument.Text;
         tmpreferences.Document.Description = this.txtBoxReferenceDocumentDescr.Text;

         //---------------------
         RenraDex.OexOrders.ProjectData.tmpDeliveryEntry tmpdelentry = m_extprjdata.General.Delivery;
         tmpdelentry.RequestedDate = this.dateReqDelivery.GetData();
         tmpdelentry.PartialDelivery = this.chkBoxPartialDelivery.Checked;

         this.vendorMask.GetVendorData(m_extprjdata.General.Vendor);
         m_extprjdata.General.Description = vendorMask.GetDescriptionData();

         RenraDex.OexOrders.ProjectData.tmpVendors tmpvendors = m_extprjdata.Vendors;
         RenraDex.OexOrders.ProjectData.tmpVendorEntry[] tmpentries = this.vendorsMask.GetVendorEntries();
         // Clear followed by Add replaces the whole vendor list instead of merging it. An empty
         // mask therefore leaves the list empty.
         tmpvendors.Clear();
         tmpvendors.Add(tmpentries, true);

         RenraDex.OexOrders.ProjectData.tmpAddresses tmpaddrs = m_extprjdata.Addresses;
         tmpaddrs.Orderer = this.addrMaskOrderer.GetData();
         tmpaddrs.Shipping = this.addrMaskShipping.GetData();
         tmpaddrs.Invoice = this.addrMaskInvoice.GetData();
         tmpaddrs.Regulator = this.addrMaskRegulator.GetData();
         tmpaddrs.Carrier = this.addrMaskCarrier.GetData();
         tmpaddrs.Supplier = this.addrMaskSupplier.GetData();
         tmpaddrs.EndCustomer = this.addrMaskEndCustomer.GetData();
         tmpaddrs.Subsidary = this.addrMaskSubsidary.GetData();

         switch(RenraDex.OexOrders.OexProperties.Customization)
         {
         case RenraDex.OexOrders.OexCustomization.StandardOEX:
            break;
         default:
            break;
         }
      }
   
      /// <summary>
      /// The actual values in the BSK need to change in order to mark the BSK as
      /// dirty (changed) Otherwise some of the changes that are EXPLICITLY made
      /// by OEI do not force a save dialog when the user closes the BSK-Project.
      /// Chances are that just "hacking" the ProjectDescription string is 
      /// not very clever; however: It WORKS for now...
      /// </summary>
      private void iSetBskChangedFlagExplicitly()
      {
         // The cast to _ProjectManager gives access to CurrentProject. A project must be open,
         // because CurrentProject is dereferenced directly.
         EAICOM.ProjectSettings settings = 
            ((EAICOM._ProjectManager)m_serverapp.ProjectManager).CurrentProject.ProjectSettings;

         string originalprojectdescr = settings.ProjectDescription;
         settings.ProjectDescription = "Hello, World!";
         settings.ProjectDescription = originalprojectdescr;
      }

      /// <summary>
      /// A null control throws ArgumentNullException. A true p_leftaligned places the icon at
      /// MiddleLeft, otherwise MiddleRight, and both callers here pass true. The provider never
      /// blinks, like the designer provider.
      /// </summary>
      private System.Windows.Forms.ErrorProvider iCreateErrorProvider(System.Windows.Forms.Control p_control, bool p_leftaligned)
      {
         if(null == p_control)
         {
            throw new ArgumentNullException("p_control");
         }

         System.Windows.Forms.ErrorIconAlignment erroriconalignment = (p_leftaligned) ?
            System.Windows.Forms.ErrorIconAlignment.MiddleLeft :System.Windows.Forms.ErrorIconAlignment.MiddleRight;

         System.Windows.Forms.ErrorProvider errorprovider = new System.Windows.Forms.ErrorProvider();
         errorprovider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
         errorprovider.SetIconAlignment(p_control, erroriconalignment);
         return errorprovider;
      }

      /// <summary>
      /// A null input returns null rather than an empty array. A non-null input returns a new
      /// string array holding only the accepted ids, which may be empty.
      /// </summary>
      private string[] RemoveInvalidManIds(string[] p_manids)
      {
         ArrayList manids;
         string[] retval = null;
         if(null != p_manids)
         {
            manids = new ArrayList();
            foreach(string id in p_manids)
            {
               if(RenraDex.OexOrders.ProjectData.tmpVendorEntry.IsValidManId(id))
               {
                  manids.Add(id);
               }
            }
            retval = (string[])manids.ToArray(typeof(string));
         }
         return retval;
      }

      /// <summary>
      /// Senders that are not a TextBox, or whose Tag holds no InputValidation, are ignored. This
      /// handler leaves e.Cancel to InputValidation and does not set it itself.
      /// </summary>
      private void txtBox_Validating(object sender, CancelEventArgs e)
      {
         TextBox txtbox = sender as TextBox;
         if(null != txtbox)
         {
            RenraDex.OexOrders.InputValidation inputvalidation = txtbox.Tag as RenraDex.OexOrders.InputValidation;
            if(null != inputvalidation)
            {
               inputvalidation.ValidatingHandler(txtbox, true);
            }
         }
      }

      /// <summary>
      /// Runs on every keystroke in the two dealer boxes and passes the box to its own checker
      /// found through Tag.
      /// </summary>
      private void txtBox_TextChanged(object sender, EventArgs e)
      {
         TextBox txtbox = sender as TextBox;
         if(null != txtbox)
         {
            RenraDex.OexOrders.InputValidation inputvalidation = txtbox.Tag as RenraDex.OexOrders.InputValidation;
            if(null != inputvalidation)
            {
               inputvalidation.TextChangedHandler(txtbox, true);
            }
         }
      }


      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // components holds errReqDeliveryDate, since that provider was created with
         // this.components. This method runs from both button handlers through this.Dispose().
         if(disposing)
         {
            if(components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      #region Vom Windows Form-Designer generierter Code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      ///
      /// This method is required by the form-designer and does not
      /// follow the globalization standards I stick to.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenraDex.Dialogs.OexExtProjInfoDialog));
         this.tabControlMain = new System.Windows.Forms.TabControl();
         this.tabDefaultVendor = new System.Windows.Forms.TabPage();
         this.vendorMask = new RenraDex.Dialogs.UserControls.VendorMask();
         this.tabVendors = new System.Windows.Forms.TabPage();
         this.vendorsMask = new RenraDex.Dialogs.UserControls.VendorsMask();
         this.tabGeneral = new System.Windows.Forms.TabPage();
         this.grpBoxReferences = new System.Windows.Forms.GroupBox();
         this.labelReferenceDocumentDescr = new System.Windows.Forms.Label();
         this.labelReferenceLinkDescr = new System.Windows.Forms.Label();
         this.txtBoxReferenceLinkDescr = new System.Windows.Forms.TextBox();
         this.txtBoxReferenceDocumentDescr = new System.Windows.Forms.TextBox();
         this.labelReferenceDocument = new System.Windows.Forms.Label();
         this.labelReferenceLink = new System.Windows.Forms.Label();
         this.txtBoxReferenceDocument = new System.Windows.Forms.TextBox();
         this.txtBoxReferenceLink = new System.Windows.Forms.TextBox();
         this.grpBoxDelivery = new System.Windows.Forms.GroupBox();
         this.chkBoxPartialDelivery = new System.Windows.Forms.CheckBox();
         this.dateReqDelivery = new RenraDex.Dialogs.UserControls.DateMask();
         this.grpBoxDealer = new System.Windows.Forms.GroupBox();
         this.txtBoxDealerILN = new System.Windows.Forms.TextBox();
         this.labelDealerILN = new System.Windows.Forms.Label();
         this.labelDealerOrderNumber = new System.Windows.Forms.Label();
         this.txtBoxDealerOrderNumber = new System.Windows.Forms.TextBox();
         this.tabAddresses = new System.Windows.Forms.TabPage();
         this.tabControlSub = new System.Windows.Forms.TabControl();
         this.tabOrderer = new System.Windows.Forms.TabPage();
         this.addrMaskOrderer = new RenraDex.Dialogs.UserControls.AddressMask();
         this.tabShipping = new System.Windows.Forms.TabPage();
         this.addrMaskShipping = new RenraDex.Dialogs.UserControls.AddressMask();
         this.tabInvoice = new System.Windows.Forms.TabPage();
         this.addrMaskInvoice = new RenraDex.Dialogs.UserControls.AddressMask();
         this.tabRegulator = new System.Windows.Forms.TabPage();
         this.addrMaskRegulator = new RenraDex.Dialogs.UserControls.AddressMask();
         this.tabCarrier = new System.Windows.Forms.TabPage();
         this.addrMaskCarrier = new RenraDex.Dialogs.UserControls.AddressMask();
         this.tabSupplier = new System.Windows.Forms.TabPage();
         this.addrMaskSupplier = new RenraDex.Dialogs.UserControls.AddressMask();
         this.tabEndCustomer = new System.Windows.Forms.TabPage();
         this.addrMaskEndCustomer = new RenraDex.Dialogs.UserControls.AddressMask();
         this.tabSubsidary = new System.Windows.Forms.TabPage();
         this.addrMaskSubsidary = new RenraDex.Dialogs.UserControls.AddressMask();
         this.btnOK = new System.Windows.Forms.Button();
         this.btnCancel = new System.Windows.Forms.Button();
         this.errReqDeliveryDate = new System.Windows.Forms.ErrorProvider(this.components);
         this.pictBoxCustomLogo = new System.Windows.Forms.PictureBox();
         this.tabControlMain.SuspendLayout();
         this.tabDefaultVendor.SuspendLayout();
         this.tabVendors.SuspendLayout();
         this.tabGeneral.SuspendLayout();
         this.grpBoxReferences.SuspendLayout();
         this.grpBoxDelivery.SuspendLayout();
         this.grpBoxDealer.SuspendLayout();
         this.tabAddresses.SuspendLayout();
         this.tabControlSub.SuspendLayout();
         this.tabOrderer.SuspendLayout();
         this.tabShipping.SuspendLayout();
         this.tabInvoice.SuspendLayout();
         this.tabRegulator.SuspendLayout();
         this.tabCarrier.SuspendLayout();
         this.tabSupplier.SuspendLayout();
         this.tabEndCustomer.SuspendLayout();
         this.tabSubsidary.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.errReqDeliveryDate)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictBoxCustomLogo)).BeginInit();
         this.SuspendLayout();
         // 
         // tabControlMain
         // 
         this.tabControlMain.AccessibleDescription = null;
         this.tabControlMain.AccessibleName = null;
         resources.ApplyResources(this.tabControlMain, "tabControlMain");
         this.tabControlMain.BackgroundImage = null;
         this.tabControlMain.Controls.Add(this.tabDefaultVendor);
         this.tabControlMain.Controls.Add(this.tabVendors);
         this.tabControlMain.Controls.Add(this.tabGeneral);
         this.tabControlMain.Controls.Add(this.tabAddresses);
         this.errReqDeliveryDate.SetError(this.tabControlMain, resources.GetString("tabControlMain.Error"));
         this.tabControlMain.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.tabControlMain, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControlMain.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.tabControlMain, ((int)(resources.GetObject("tabControlMain.IconPadding"))));
         this.tabControlMain.Name = "tabControlMain";
         this.tabControlMain.SelectedIndex = 0;
         // 
         // tabDefaultVendor
         // 
         this.tabDefaultVendor.AccessibleDescription = null;
         this.tabDefaultVendor.AccessibleName = null;
         resources.ApplyResources(this.tabDefaultVendor, "tabDefaultVendor");
         this.tabDefaultVendor.BackgroundImage = null;
         this.tabDefaultVendor.Controls.Add(this.vendorMask);
         this.tabDefaultVendor.Font = null;
         this.tabDefaultVendor.Name = "tabDefaultVendor";
         this.tabDefaultVendor.UseVisualStyleBackColor = true;
         // 
         // vendorMask
         // 
         this.vendorMask.AccessibleDescription = null;
         this.vendorMask.AccessibleName = null;
         resources.ApplyResources(this.vendorMask, "vendorMask");
         this.vendorMask.BackgroundImage = null;
         this.errReqDeliveryDate.SetError(this.vendorMask, resources.GetString("vendorMask.Error"));
         this.vendorMask.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.vendorMask, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("vendorMask.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.vendorMask, ((int)(resources.GetObject("vendorMask.IconPadding"))));
         this.vendorMask.Name = "vendorMask";
         // 
         // tabVendors
         // 
         this.tabVendors.AccessibleDescription = null;
         this.tabVendors.AccessibleName = null;
         resources.ApplyResources(this.tabVendors, "tabVendors");
         this.tabVendors.BackgroundImage = null;
         this.tabVendors.Controls.Add(this.vendorsMask);
         this.tabVendors.Font = null;
         this.tabVendors.Name = "tabVendors";
         this.tabVendors.UseVisualStyleBackColor = true;
         // 
         // vendorsMask
         // 
         this.vendorsMask.AccessibleDescription = null;
         this.vendorsMask.AccessibleName = null;
         resources.ApplyResources(this.vendorsMask, "vendorsMask");
         this.vendorsMask.BackgroundImage = null;
         this.errReqDeliveryDate.SetError(this.vendorsMask, resources.GetString("vendorsMask.Error"));
         this.vendorsMask.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.vendorsMask, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("vendorsMask.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.vendorsMask, ((int)(resources.GetObject("vendorsMask.IconPadding"))));
         this.vendorsMask.Name = "vendorsMask";
         // 
         // tabGeneral
         // 
         this.tabGeneral.AccessibleDescription = null;
         this.tabGeneral.AccessibleName = null;
         resources.ApplyResources(this.tabGeneral, "tabGeneral");
         this.tabGeneral.BackgroundImage = null;
         this.tabGeneral.Controls.Add(this.grpBoxReferences);
         this.tabGeneral.Controls.Add(this.grpBoxDelivery);
         this.tabGeneral.Controls.Add(this.grpBoxDealer);
         this.tabGeneral.Font = null;
         this.tabGeneral.Name = "tabGeneral";
         this.tabGeneral.UseVisualStyleBackColor = true;
         // 
         // grpBoxReferences
         // 
         this.grpBoxReferences.AccessibleDescription = null;
         this.grpBoxReferences.AccessibleName = null;
         resources.ApplyResources(this.grpBoxReferences, "grpBoxReferences");
         this.grpBoxReferences.BackgroundImage = null;
         this.grpBoxReferences.Controls.Add(this.labelReferenceDocumentDescr);
         this.grpBoxReferences.Controls.Add(this.labelReferenceLinkDescr);
         this.grpBoxReferences.Controls.Add(this.txtBoxReferenceLinkDescr);
         this.grpBoxReferences.Controls.Add(this.txtBoxReferenceDocumentDescr);
         this.grpBoxReferences.Controls.Add(this.labelReferenceDocument);
         this.grpBoxReferences.Controls.Add(this.labelReferenceLink);
         this.grpBoxReferences.Controls.Add(this.txtBoxReferenceDocument);
         this.grpBoxReferences.Controls.Add(this.txtBoxReferenceLink);
         this.errReqDeliveryDate.SetError(this.grpBoxReferences, resources.GetString("grpBoxReferences.Error"));
         this.grpBoxReferences.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.grpBoxReferences, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpBoxReferences.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.grpBoxReferences, ((int)(resources.GetObject("grpBoxReferences.IconPadding"))));
         this.grpBoxReferences.Name = "grpBoxReferences";
         this.grpBoxReferences.TabStop = false;
         // 
         // labelReferenceDocumentDescr
         // 
         this.labelReferenceDocumentDescr.AccessibleDescription = null;
         this.labelReferenceDocumentDescr.AccessibleName = null;
         resources.ApplyResources(this.labelReferenceDocumentDescr, "labelReferenceDocumentDescr");
         this.errReqDeliveryDate.SetError(this.labelReferenceDocumentDescr, resources.GetString("labelReferenceDocumentDescr.Error"));
         this.labelReferenceDocumentDescr.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.labelReferenceDocumentDescr, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelReferenceDocumentDescr.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.labelReferenceDocumentDescr, ((int)(resources.GetObject("labelReferenceDocumentDescr.IconPadding"))));
         this.labelReferenceDocumentDescr.Name = "labelReferenceDocumentDescr";
         // 
         // labelReferenceLinkDescr
         // 
         this.labelReferenceLinkDescr.AccessibleDescription = null;
         this.labelReferenceLinkDescr.AccessibleName = null;
         resources.ApplyResources(this.labelReferenceLinkDescr, "labelReferenceLinkDescr");
         this.errReqDeliveryDate.SetError(this.labelReferenceLinkDescr, resources.GetString("labelReferenceLinkDescr.Error"));
         this.labelReferenceLinkDescr.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.labelReferenceLinkDescr, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelReferenceLinkDescr.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.labelReferenceLinkDescr, ((int)(resources.GetObject("labelReferenceLinkDescr.IconPadding"))));
         this.labelReferenceLinkDescr.Name = "labelReferenceLinkDescr";
         // 
         // txtBoxReferenceLinkDescr
         // 
         this.txtBoxReferenceLinkDescr.AccessibleDescription = null;
         this.txtBoxReferenceLinkDescr.AccessibleName = null;
         resources.ApplyResources(this.txtBoxReferenceLinkDescr, "txtBoxReferenceLinkDescr");
         this.txtBoxReferenceLinkDescr.BackgroundImage = null;
         this.errReqDeliveryDate.SetError(this.txtBoxReferenceLinkDescr, resources.GetString("txtBoxReferenceLinkDescr.Error"));
         this.txtBoxReferenceLinkDescr.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.txtBoxReferenceLinkDescr, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtBoxReferenceLinkDescr.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.txtBoxReferenceLinkDescr, ((int)(resources.GetObject("txtBoxReferenceLinkDescr.IconPadding"))));
         this.txtBoxReferenceLinkDescr.Name = "txtBoxReferenceLinkDescr";
         // 
         // txtBoxReferenceDocumentDescr
         // 
         this.txtBoxReferenceDocumentDescr.AccessibleDescription = null;
         this.txtBoxReferenceDocumentDescr.AccessibleName = null;
         resources.ApplyResources(this.txtBoxReferenceDocumentDescr, "txtBoxReferenceDocumentDescr");
         this.txtBoxReferenceDocumentDescr.BackgroundImage = null;
         this.errReqDeliveryDate.SetError(this.txtBoxReferenceDocumentDescr, resources.GetString("txtBoxReferenceDocumentDescr.Error"));
         this.txtBoxReferenceDocumentDescr.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.txtBoxReferenceDocumentDescr, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtBoxReferenceDocumentDescr.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.txtBoxReferenceDocumentDescr, ((int)(resources.GetObject("txtBoxReferenceDocumentDescr.IconPadding"))));
         this.txtBoxReferenceDocumentDescr.Name = "txtBoxReferenceDocumentDescr";
         // 
         // labelReferenceDocument
         // 
         this.labelReferenceDocument.AccessibleDescription = null;
         this.labelReferenceDocument.AccessibleName = null;
         resources.ApplyResources(this.labelReferenceDocument, "labelReferenceDocument");
         this.errReqDeliveryDate.SetError(this.labelReferenceDocument, resources.GetString("labelReferenceDocument.Error"));
         this.labelReferenceDocument.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.labelReferenceDocument, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelReferenceDocument.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.labelReferenceDocument, ((int)(resources.GetObject("labelReferenceDocument.IconPadding"))));
         this.labelReferenceDocument.Name = "labelReferenceDocument";
         // 
         // labelReferenceLink
         // 
         this.labelReferenceLink.AccessibleDescription = null;
         this.labelReferenceLink.AccessibleName = null;
         resources.ApplyResources(this.labelReferenceLink, "labelReferenceLink");
         this.errReqDeliveryDate.SetError(this.labelReferenceLink, resources.GetString("labelReferenceLink.Error"));
         this.labelReferenceLink.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.labelReferenceLink, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelReferenceLink.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.labelReferenceLink, ((int)(resources.GetObject("labelReferenceLink.IconPadding"))));
         this.labelReferenceLink.Name = "labelReferenceLink";
         // 
         // txtBoxReferenceDocument
         // 
         this.txtBoxReferenceDocument.AccessibleDescription = null;
         this.txtBoxReferenceDocument.AccessibleName = null;
         resources.ApplyResources(this.txtBoxReferenceDocument, "txtBoxReferenceDocument");
         this.txtBoxReferenceDocument.BackgroundImage = null;
         this.errReqDeliveryDate.SetError(this.txtBoxReferenceDocument, resources.GetString("txtBoxReferenceDocument.Error"));
         this.txtBoxReferenceDocument.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.txtBoxReferenceDocument, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtBoxReferenceDocument.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.txtBoxReferenceDocument, ((int)(resources.GetObject("txtBoxReferenceDocument.IconPadding"))));
         this.txtBoxReferenceDocument.Name = "txtBoxReferenceDocument";
         // 
         // txtBoxReferenceLink
         // 
         this.txtBoxReferenceLink.AccessibleDescription = null;
         this.txtBoxReferenceLink.AccessibleName = null;
         resources.ApplyResources(this.txtBoxReferenceLink, "txtBoxReferenceLink");
         this.txtBoxReferenceLink.BackgroundImage = null;
         this.errReqDeliveryDate.SetError(this.txtBoxReferenceLink, resources.GetString("txtBoxReferenceLink.Error"));
         this.txtBoxReferenceLink.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.txtBoxReferenceLink, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtBoxReferenceLink.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.txtBoxReferenceLink, ((int)(resources.GetObject("txtBoxReferenceLink.IconPadding"))));
         this.txtBoxReferenceLink.Name = "txtBoxReferenceLink";
         // 
         // grpBoxDelivery
         // 
         this.grpBoxDelivery.AccessibleDescription = null;
         this.grpBoxDelivery.AccessibleName = null;
         resources.ApplyResources(this.grpBoxDelivery, "grpBoxDelivery");
         this.grpBoxDelivery.BackgroundImage = null;
         this.grpBoxDelivery.Controls.Add(this.chkBoxPartialDelivery);
         this.grpBoxDelivery.Controls.Add(this.dateReqDelivery);
         this.errReqDeliveryDate.SetError(this.grpBoxDelivery, resources.GetString("grpBoxDelivery.Error"));
         this.grpBoxDelivery.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.grpBoxDelivery, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpBoxDelivery.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.grpBoxDelivery, ((int)(resources.GetObject("grpBoxDelivery.IconPadding"))));
         this.grpBoxDelivery.Name = "grpBoxDelivery";
         this.grpBoxDelivery.TabStop = false;
         // 
         // chkBoxPartialDelivery
         // 
         this.chkBoxPartialDelivery.AccessibleDescription = null;
         this.chkBoxPartialDelivery.AccessibleName = null;
         resources.ApplyResources(this.chkBoxPartialDelivery, "chkBoxPartialDelivery");
         this.chkBoxPartialDelivery.BackgroundImage = null;
         this.errReqDeliveryDate.SetError(this.chkBoxPartialDelivery, resources.GetString("chkBoxPartialDelivery.Error"));
         this.chkBoxPartialDelivery.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.chkBoxPartialDelivery, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkBoxPartialDelivery.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.chkBoxPartialDelivery, ((int)(resources.GetObject("chkBoxPartialDelivery.IconPadding"))));
         this.chkBoxPartialDelivery.Name = "chkBoxPartialDelivery";
         this.chkBoxPartialDelivery.UseVisualStyleBackColor = true;
         // 
         // dateReqDelivery
         // 
         this.dateReqDelivery.AccessibleDescription = null;
         this.dateReqDelivery.AccessibleName = null;
         resources.ApplyResources(this.dateReqDelivery, "dateReqDelivery");
         this.dateReqDelivery.BackgroundImage = null;
         this.errReqDeliveryDate.SetError(this.dateReqDelivery, resources.GetString("dateReqDelivery.Error"));
         this.dateReqDelivery.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.dateReqDelivery, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dateReqDelivery.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.dateReqDelivery, ((int)(resources.GetObject("dateReqDelivery.IconPadding"))));
         this.dateReqDelivery.Name = "dateReqDelivery";
         // 
         // grpBoxDealer
         // 
         this.grpBoxDealer.AccessibleDescription = null;
         this.grpBoxDealer.AccessibleName = null;
         resources.ApplyResources(this.grpBoxDealer, "grpBoxDealer");
         this.grpBoxDealer.BackgroundImage = null;
         this.grpBoxDealer.Controls.Add(this.txtBoxDealerILN);
         this.grpBoxDealer.Controls.Add(this.labelDealerILN);
         this.grpBoxDealer.Controls.Add(this.labelDealerOrderNumber);
         this.grpBoxDealer.Controls.Add(this.txtBoxDealerOrderNumber);
         this.errReqDeliveryDate.SetError(this.grpBoxDealer, resources.GetString("grpBoxDealer.Error"));
         this.grpBoxDealer.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.grpBoxDealer, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpBoxDealer.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.grpBoxDealer, ((int)(resources.GetObject("grpBoxDealer.IconPadding"))));
         this.grpBoxDealer.Name = "grpBoxDealer";
         this.grpBoxDealer.TabStop = false;
         // 
         // txtBoxDealerILN
         // 
         this.txtBoxDealerILN.AccessibleDescription = null;
         this.txtBoxDealerILN.AccessibleName = null;
         resources.ApplyResources(this.txtBoxDealerILN, "txtBoxDealerILN");
         this.txtBoxDealerILN.BackgroundImage = null;
         this.errReqDeliveryDate.SetError(this.txtBoxDealerILN, resources.GetString("txtBoxDealerILN.Error"));
         this.txtBoxDealerILN.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.txtBoxDealerILN, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtBoxDealerILN.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.txtBoxDealerILN, ((int)(resources.GetObject("txtBoxDealerILN.IconPadding"))));
         this.txtBoxDealerILN.Name = "txtBoxDealerILN";
         // 
         // labelDealerILN
         // 
         this.labelDealerILN.AccessibleDescription = null;
         this.labelDealerILN.AccessibleName = null;
         resources.ApplyResources(this.labelDealerILN, "labelDealerILN");
         this.errReqDeliveryDate.SetError(this.labelDealerILN, resources.GetString("labelDealerILN.Error"));
         this.labelDealerILN.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.labelDealerILN, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelDealerILN.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.labelDealerILN, ((int)(resources.GetObject("labelDealerILN.IconPadding"))));
         this.labelDealerILN.Name = "labelDealerILN";
         // 
         // labelDealerOrderNumber
         // 
         this.labelDealerOrderNumber.AccessibleDescription = null;
         this.labelDealerOrderNumber.AccessibleName = null;
         resources.ApplyResources(this.labelDealerOrderNumber, "labelDealerOrderNumber");
         this.errReqDeliveryDate.SetError(this.labelDealerOrderNumber, resources.GetString("labelDealerOrderNumber.Error"));
         this.labelDealerOrderNumber.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.labelDealerOrderNumber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelDealerOrderNumber.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.labelDealerOrderNumber, ((int)(resources.GetObject("labelDealerOrderNumber.IconPadding"))));
         this.labelDealerOrderNumber.Name = "labelDealerOrderNumber";
         // 
         // txtBoxDealerOrderNumber
         // 
         this.txtBoxDealerOrderNumber.AccessibleDescription = null;
         this.txtBoxDealerOrderNumber.AccessibleName = null;
         resources.ApplyResources(this.txtBoxDealerOrderNumber, "txtBoxDealerOrderNumber");
         this.txtBoxDealerOrderNumber.BackgroundImage = null;
         this.errReqDeliveryDate.SetError(this.txtBoxDealerOrderNumber, resources.GetString("txtBoxDealerOrderNumber.Error"));
         this.txtBoxDealerOrderNumber.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.txtBoxDealerOrderNumber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtBoxDealerOrderNumber.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.txtBoxDealerOrderNumber, ((int)(resources.GetObject("txtBoxDealerOrderNumber.IconPadding"))));
         this.txtBoxDealerOrderNumber.Name = "txtBoxDealerOrderNumber";
         // 
         // tabAddresses
         // 
         this.tabAddresses.AccessibleDescription = null;
         this.tabAddresses.AccessibleName = null;
         resources.ApplyResources(this.tabAddresses, "tabAddresses");
         this.tabAddresses.BackgroundImage = null;
         this.tabAddresses.Controls.Add(this.tabControlSub);
         this.tabAddresses.Font = null;
         this.tabAddresses.Name = "tabAddresses";
         this.tabAddresses.UseVisualStyleBackColor = true;
         // 
         // tabControlSub
         // 
         this.tabControlSub.AccessibleDescription = null;
         this.tabControlSub.AccessibleName = null;
         resources.ApplyResources(this.tabControlSub, "tabControlSub");
         this.tabControlSub.BackgroundImage = null;
         this.tabControlSub.Controls.Add(this.tabOrderer);
         this.tabControlSub.Controls.Add(this.tabShipping);
         this.tabControlSub.Controls.Add(this.tabInvoice);
         this.tabControlSub.Controls.Add(this.tabRegulator);
         this.tabControlSub.Controls.Add(this.tabCarrier);
         this.tabControlSub.Controls.Add(this.tabSupplier);
         this.tabControlSub.Controls.Add(this.tabEndCustomer);
         this.tabControlSub.Controls.Add(this.tabSubsidary);
         this.errReqDeliveryDate.SetError(this.tabControlSub, resources.GetString("tabControlSub.Error"));
         this.tabControlSub.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.tabControlSub, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControlSub.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.tabControlSub, ((int)(resources.GetObject("tabControlSub.IconPadding"))));
         this.tabControlSub.Name = "tabControlSub";
         this.tabControlSub.SelectedIndex = 0;
         // 
         // tabOrderer
         // 
         this.tabOrderer.AccessibleDescription = null;
         this.tabOrderer.AccessibleName = null;
         resources.ApplyResources(this.tabOrderer, "tabOrderer");
         this.tabOrderer.BackgroundImage = null;
         this.tabOrderer.Controls.Add(this.addrMaskOrderer);
         this.tabOrderer.Font = null;
         this.tabOrderer.Name = "tabOrderer";
         this.tabOrderer.UseVisualStyleBackColor = true;
         // 
         // addrMaskOrderer
         // 
         this.addrMaskOrderer.AccessibleDescription = null;
         this.addrMaskOrderer.AccessibleName = null;
         resources.ApplyResources(this.addrMaskOrderer, "addrMaskOrderer");
         this.addrMaskOrderer.BackgroundImage = null;
         this.errReqDeliveryDate.SetError(this.addrMaskOrderer, resources.GetString("addrMaskOrderer.Error"));
         this.addrMaskOrderer.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.addrMaskOrderer, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("addrMaskOrderer.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.addrMaskOrderer, ((int)(resources.GetObject("addrMaskOrderer.IconPadding"))));
         this.addrMaskOrderer.Name = "addrMaskOrderer";
         // 
         // tabShipping
         // 
         this.tabShipping.AccessibleDescription = null;
         this.tabShipping.AccessibleName = null;
         resources.ApplyResources(this.tabShipping, "tabShipping");
         this.tabShipping.BackgroundImage = null;
         this.tabShipping.Controls.Add(this.addrMaskShipping);
         this.tabShipping.Font = null;
         this.tabShipping.Name = "tabShipping";
         this.tabShipping.UseVisualStyleBackColor = true;
         // 
         // addrMaskShipping
         // 
         this.addrMaskShipping.AccessibleDescription = null;
         this.addrMaskShipping.AccessibleName = null;
         resources.ApplyResources(this.addrMaskShipping, "addrMaskShipping");
         this.addrMaskShipping.BackgroundImage = null;
         this.errReqDeliveryDate.SetError(this.addrMaskShipping, resources.GetString("addrMaskShipping.Error"));
         this.addrMaskShipping.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.addrMaskShipping, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("addrMaskShipping.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.addrMaskShipping, ((int)(resources.GetObject("addrMaskShipping.IconPadding"))));
         this.addrMaskShipping.Name = "addrMaskShipping";
         // 
         // tabInvoice
         // 
         this.tabInvoice.AccessibleDescription = null;
         this.tabInvoice.AccessibleName = null;
         resources.ApplyResources(this.tabInvoice, "tabInvoice");
         this.tabInvoice.BackgroundImage = null;
         this.tabInvoice.Controls.Add(this.addrMaskInvoice);
         this.tabInvoice.Font = null;
         this.tabInvoice.Name = "tabInvoice";
         this.tabInvoice.UseVisualStyleBackColor = true;
         // 
         // addrMaskInvoice
         // 
         this.addrMaskInvoice.AccessibleDescription = null;
         this.addrMaskInvoice.AccessibleName = null;
         resources.ApplyResources(this.addrMaskInvoice, "addrMaskInvoice");
         this.addrMaskInvoice.BackgroundImage = null;
         this.errReqDeliveryDate.SetError(this.addrMaskInvoice, resources.GetString("addrMaskInvoice.Error"));
         this.addrMaskInvoice.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.addrMaskInvoice, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("addrMaskInvoice.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.addrMaskInvoice, ((int)(resources.GetObject("addrMaskInvoice.IconPadding"))));
         this.addrMaskInvoice.Name = "addrMaskInvoice";
         // 
         // tabRegulator
         // 
         this.tabRegulator.AccessibleDescription = null;
         this.tabRegulator.AccessibleName = null;
         resources.ApplyResources(this.tabRegulator, "tabRegulator");
         this.tabRegulator.BackgroundImage = null;
         this.tabRegulator.Controls.Add(this.addrMaskRegulator);
         this.tabRegulator.Font = null;
         this.tabRegulator.Name = "tabRegulator";
         this.tabRegulator.UseVisualStyleBackColor = true;
         // 
         // addrMaskRegulator
         // 
         this.addrMaskRegulator.AccessibleDescription = null;
         this.addrMaskRegulator.AccessibleName = null;
         resources.ApplyResources(this.addrMaskRegulator, "addrMaskRegulator");
         this.addrMaskRegulator.BackgroundImage = null;
         this.errReqDeliveryDate.SetError(this.addrMaskRegulator, resources.GetString("addrMaskRegulator.Error"));
         this.addrMaskRegulator.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.addrMaskRegulator, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("addrMaskRegulator.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.addrMaskRegulator, ((int)(resources.GetObject("addrMaskRegulator.IconPadding"))));
         this.addrMaskRegulator.Name = "addrMaskRegulator";
         // 
         // tabCarrier
         // 
         this.tabCarrier.AccessibleDescription = null;
         this.tabCarrier.AccessibleName = null;
         resources.ApplyResources(this.tabCarrier, "tabCarrier");
         this.tabCarrier.BackgroundImage = null;
         this.tabCarrier.Controls.Add(this.addrMaskCarrier);
         this.tabCarrier.Font = null;
         this.tabCarrier.Name = "tabCarrier";
         this.tabCarrier.UseVisualStyleBackColor = true;
         // 
         // addrMaskCarrier
         // 
         this.addrMaskCarrier.AccessibleDescription = null;
         this.addrMaskCarrier.AccessibleName = null;
         resources.ApplyResources(this.addrMaskCarrier, "addrMaskCarrier");
         this.addrMaskCarrier.BackgroundImage = null;
         this.errReqDeliveryDate.SetError(this.addrMaskCarrier, resources.GetString("addrMaskCarrier.Error"));
         this.addrMaskCarrier.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.addrMaskCarrier, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("addrMaskCarrier.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.addrMaskCarrier, ((int)(resources.GetObject("addrMaskCarrier.IconPadding"))));
         this.addrMaskCarrier.Name = "addrMaskCarrier";
         // 
         // tabSupplier
         // 
         this.tabSupplier.AccessibleDescription = null;
         this.tabSupplier.AccessibleName = null;
         resources.ApplyResources(this.tabSupplier, "tabSupplier");
         this.tabSupplier.BackgroundImage = null;
         this.tabSupplier.Controls.Add(this.addrMaskSupplier);
         this.tabSupplier.Font = null;
         this.tabSupplier.Name = "tabSupplier";
         this.tabSupplier.UseVisualStyleBackColor = true;
         // 
         // addrMaskSupplier
         // 
         this.addrMaskSupplier.AccessibleDescription = null;
         this.addrMaskSupplier.AccessibleName = null;
         resources.ApplyResources(this.addrMaskSupplier, "addrMaskSupplier");
         this.addrMaskSupplier.BackgroundImage = null;
         this.errReqDeliveryDate.SetError(this.addrMaskSupplier, resources.GetString("addrMaskSupplier.Error"));
         this.addrMaskSupplier.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.addrMaskSupplier, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("addrMaskSupplier.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.addrMaskSupplier, ((int)(resources.GetObject("addrMaskSupplier.IconPadding"))));
         this.addrMaskSupplier.Name = "addrMaskSupplier";
         // 
         // tabEndCustomer
         // 
         this.tabEndCustomer.AccessibleDescription = null;
         this.tabEndCustomer.AccessibleName = null;
         resources.ApplyResources(this.tabEndCustomer, "tabEndCustomer");
         this.tabEndCustomer.BackgroundImage = null;
         this.tabEndCustomer.Controls.Add(this.addrMaskEndCustomer);
         this.tabEndCustomer.Font = null;
         this.tabEndCustomer.Name = "tabEndCustomer";
         this.tabEndCustomer.UseVisualStyleBackColor = true;
         // 
         // addrMaskEndCustomer
         // 
         this.addrMaskEndCustomer.AccessibleDescription = null;
         this.addrMaskEndCustomer.AccessibleName = null;
         resources.ApplyResources(this.addrMaskEndCustomer, "addrMaskEndCustomer");
         this.addrMaskEndCustomer.BackgroundImage = null;
         this.errReqDeliveryDate.SetError(this.addrMaskEndCustomer, resources.GetString("addrMaskEndCustomer.Error"));
         this.addrMaskEndCustomer.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.addrMaskEndCustomer, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("addrMaskEndCustomer.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.addrMaskEndCustomer, ((int)(resources.GetObject("addrMaskEndCustomer.IconPadding"))));
         this.addrMaskEndCustomer.Name = "addrMaskEndCustomer";
         // 
         // tabSubsidary
         // 
         this.tabSubsidary.AccessibleDescription = null;
         this.tabSubsidary.AccessibleName = null;
         resources.ApplyResources(this.tabSubsidary, "tabSubsidary");
         this.tabSubsidary.BackgroundImage = null;
         this.tabSubsidary.Controls.Add(this.addrMaskSubsidary);
         this.tabSubsidary.Font = null;
         this.tabSubsidary.Name = "tabSubsidary";
         this.tabSubsidary.UseVisualStyleBackColor = true;
         // 
         // addrMaskSubsidary
         // 
         this.addrMaskSubsidary.AccessibleDescription = null;
         this.addrMaskSubsidary.AccessibleName = null;
         resources.ApplyResources(this.addrMaskSubsidary, "addrMaskSubsidary");
         this.addrMaskSubsidary.BackgroundImage = null;
         this.errReqDeliveryDate.SetError(this.addrMaskSubsidary, resources.GetString("addrMaskSubsidary.Error"));
         this.addrMaskSubsidary.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.addrMaskSubsidary, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("addrMaskSubsidary.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.addrMaskSubsidary, ((int)(resources.GetObject("addrMaskSubsidary.IconPadding"))));
         this.addrMaskSubsidary.Name = "addrMaskSubsidary";
         // 
         // btnOK
         // 
         this.btnOK.AccessibleDescription = null;
         this.btnOK.AccessibleName = null;
         resources.ApplyResources(this.btnOK, "btnOK");
         this.btnOK.BackgroundImage = null;
         this.errReqDeliveryDate.SetError(this.btnOK, resources.GetString("btnOK.Error"));
         this.btnOK.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.btnOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnOK.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.btnOK, ((int)(resources.GetObject("btnOK.IconPadding"))));
         this.btnOK.Name = "btnOK";
         this.btnOK.UseVisualStyleBackColor = true;
         this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
         // 
         // btnCancel
         // 
         this.btnCancel.AccessibleDescription = null;
         this.btnCancel.AccessibleName = null;
         resources.ApplyResources(this.btnCancel, "btnCancel");
         this.btnCancel.BackgroundImage = null;
         this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.errReqDeliveryDate.SetError(this.btnCancel, resources.GetString("btnCancel.Error"));
         this.btnCancel.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.btnCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnCancel.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.btnCancel, ((int)(resources.GetObject("btnCancel.IconPadding"))));
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.UseVisualStyleBackColor = true;
         this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
         // 
         // errReqDeliveryDate
         // 
         this.errReqDeliveryDate.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
         this.errReqDeliveryDate.ContainerControl = this;
         resources.ApplyResources(this.errReqDeliveryDate, "errReqDeliveryDate");
         // 
         // pictBoxCustomLogo
         // 
         this.pictBoxCustomLogo.AccessibleDescription = null;
         this.pictBoxCustomLogo.AccessibleName = null;
         resources.ApplyResources(this.pictBoxCustomLogo, "pictBoxCustomLogo");
         this.pictBoxCustomLogo.BackColor = System.Drawing.Color.Transparent;
         this.pictBoxCustomLogo.BackgroundImage = null;
         this.errReqDeliveryDate.SetError(this.pictBoxCustomLogo, resources.GetString("pictBoxCustomLogo.Error"));
         this.pictBoxCustomLogo.Font = null;
         this.errReqDeliveryDate.SetIconAlignment(this.pictBoxCustomLogo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pictBoxCustomLogo.IconAlignment"))));
         this.errReqDeliveryDate.SetIconPadding(this.pictBoxCustomLogo, ((int)(resources.GetObject("pictBoxCustomLogo.IconPadding"))));
         this.pictBoxCustomLogo.ImageLocation = null;
         this.pictBoxCustomLogo.InitialImage = null;
         this.pictBoxCustomLogo.Name = "pictBoxCustomLogo";
         this.pictBoxCustomLogo.TabStop = false;
         // 
         // OexExtProjInfoDialog
         // 
         this.AcceptButton = this.btnOK;
         this.AccessibleDescription = null;
         this.AccessibleName = null;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackgroundImage = null;
         this.CancelButton = this.btnCancel;
         this.Controls.Add(this.pictBoxCustomLogo);
         this.Controls.Add(this.btnCancel);
         this.Controls.Add(this.btnOK);
         this.Controls.Add(this.tabControlMain);
         this.Font = null;
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Icon = null;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "OexExtProjInfoDialog";
         this.ShowInTaskbar = false;
         this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
         this.Load += new System.EventHandler(this.OexExtProjInfoDialog_Load);
         this.tabControlMain.ResumeLayout(false);
         this.tabDefaultVendor.ResumeLayout(false);
         this.tabVendors.ResumeLayout(false);
         this.tabGeneral.ResumeLayout(false);
         this.grpBoxReferences.ResumeLayout(false);
         this.grpBoxReferences.PerformLayout();
         this.grpBoxDelivery.ResumeLayout(false);
         this.grpBoxDelivery.PerformLayout();
         this.grpBoxDealer.ResumeLayout(false);
         this.grpBoxDealer.PerformLayout();
         this.tabAddresses.ResumeLayout(false);
         this.tabControlSub.ResumeLayout(false);
         this.tabOrderer.ResumeLayout(false);
         this.tabShipping.ResumeLayout(false);
         this.tabInvoice.ResumeLayout(false);
         this.tabRegulator.ResumeLayout(false);
         this.tabCarrier.ResumeLayout(false);
         this.tabSupplier.ResumeLayout(false);
         this.tabEndCustomer.ResumeLayout(false);
         this.tabSubsidary.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.errReqDeliveryDate)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictBoxCustomLogo)).EndInit();
         this.ResumeLayout(false);

      }
      #endregion

   }
}

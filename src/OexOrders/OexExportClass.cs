/*
 * Runs an order export of the basket's items and returns a results object that records each
 * outcome instead of throwing. Start switches the basket to an export view and builds the
 * properties from the registry settings. It then filters the basket into position lists and hands
 * them to iPerformOexExport, which writes either one document per manufacturer or one for the
 * whole project. Each single export builds an XML document, may validate it against schemas picked
 * by spec version, asks the file manager for a path and saves it. m_oexprops and its ExportContext
 * are shared state: each single export reads the position table or tree and vendor data that the
 * caller set just before it.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Application = RALVOTIAServer.Application;
using System.Xml;
using NLog;
using RALVOTIAServer;
using EAICOM;
using RenraDex.Logging;
using RenraDex.Dialogs;
using RenraDex.OexOrders.Config;
using RenraDex.OexOrders.ProjectData;
using RenraDex.OexOrders.PositionData;
using RenraDex.OexOrders.Export;
using RenraDex.Properties;

namespace RenraDex.OexOrders
{
#pragma warning disable 1591 // ignores missing documentation warnings

    /// <summary>
    /// Internal OEX export implementation class. See OexExport interface for documentation.
    /// </summary>
    internal class OexExportClass : OexExport
    {
        //---< Constants >--------------------------------

        internal const string InternalExportToken = "CNlJA6HdQxJk9rYG39rLj5z7n5Ba7r+M";

        //---< Static members >--------------------------------

        private static readonly Logger m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();


        //---< Instance members >--------------------------------

        private Application m_serverapp = null;
        /// <summary>
        /// Stays null until Start calls iTranslateInputParams, which replaces it on every run;
        /// Start uses it right after that call.
        /// </summary>
        private OexProperties m_oexprops = null;
        /// <summary>
        /// Created fresh in iPerformOexExport, so it exists only when the filter found items; its
        /// interactive flag comes from the export parameters.
        /// </summary>
        private OexFileManager m_filemgr = null;


        //===============================================================================================
        // Construction and finalization
        //-----------------------------------------------------------------------------------------------

        /// <summary>
        /// Constructs the OEX export.
        /// </summary>
        /// <param name="p_serverapp">Reference to the server application object.</param>
        /// <param name="p_params">String indicating that this component has been called internally by a
        /// different RenraDex sub-component. This is a security measure to prevent users from calling this
        /// component directly.</param>
        /// <exception cref="ArgumentNullException"><paramref name="p_serverapp"/> or <paramref name="p_params"/>
        /// is a null reference.</exception>
        /// <exception cref="OexExportException">The settings for this component are not valid.</exception>
        public OexExportClass(Application p_serverapp, string p_params)
        {
            // The constructor only checks and stores its arguments; properties and the file
            // manager are built later, per export run.
            m_log.Trace("Enter.");

            if (p_serverapp == null)
            {
                var ex = new ArgumentNullException("p_serverapp");
                m_log.Error(ex.Message);
                throw ex;
            }

            if (p_params == null)
            {
                var ex = new ArgumentNullException("p_params");
                m_log.Error(ex.Message);
                throw ex;
            }

            // The parameter string must equal InternalExportToken exactly. Any other value throws
            // with the generic unknown-error message, and it is not logged as the null checks are.
            if ((InternalExportToken != p_params))
            {
                var ex = new OexExportException(Resources.Generic_ErrMsgUnknownError);
                throw ex;
            }

            m_serverapp = p_serverapp;

            // set defaults
            m_oexprops = null;
            // Both are rebuilt inside Start, so nothing from construction time carries into an
            // export.
            m_filemgr = null;

            m_log.Trace("Leave.");
        }


        //===============================================================================================
        // Public methods
        //-----------------------------------------------------------------------------------------------

        /// <summary>
        /// Starts the OEX export.
        /// </summary>
        /// <param name="p_oexparams">The OEX export parameters.</param>
        /// <returns>The result of the OEX export.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="p_oexparams"/> is a null reference.</exception>
        /// <exception cref="OexExportException">One of the export parameters, the registry settings or some
        /// other internal setting is not valid. The export has failed.</exception>
        public OexExportResults Start(OexExportParams p_oexparams)
        {
            m_log.Trace("Enter.");

            if (p_oexparams == null)
            {
                throw new ArgumentNullException("p_params");
            }

            // This runs before the try block, so an exception while reading RegSettings leaves
            // Start instead of being recorded in the results.
            var results = new OexExportResultsClass(p_oexparams.RegSettings.ExportPerMan);
            results.TimeStart = DateTime.Now;

            // Set wait cursor.
            OBSApplication4 iserverapp = (OBSApplication4)m_serverapp;
            // The basket module supplies both the basket contents and the views that the
            // ViewController switches between.
            BasketModule mod_basket = m_serverapp.BasketModule;

            ViewItemFilterConfig export_filter = p_oexparams.ExportFilter;
            ViewItemFilter itemfilter = null;

            // Created outside the try block so that the finally block can always restore the
            // user's original view.
            ViewController viewcontrol = new ViewController(mod_basket, export_filter);
            try
            {
                // The finally block undoes this, so the cursor is reset even when the export
                // throws.
                iserverapp.SetWaitCursor();

                // The export view must be active before ExportView is passed to the filter and to
                // InitHeaderData_Part2.
                viewcontrol.SetExportView();
                // This call must come before InitHeaderData_Part1, because it creates m_oexprops;
                // HeaderData.ProjLanguage is read only after that init.
                bool interactive = iTranslateInputParams(p_oexparams);
                m_oexprops.InitHeaderData_Part1();

                itemfilter = new ViewItemFilter(
                    mod_basket.Basket,
                    viewcontrol.ExportView,
                    m_serverapp.GetImageFactory(),
                    m_oexprops.RegSettings,
                    m_oexprops.HeaderData.ProjLanguage);

                // ItemIDs restricts which basket items become positions; false means nothing
                // remained to export.
                bool any_items_found = itemfilter.PreparePositionLists(export_filter.ItemIDs);

                if (any_items_found)
                {
                    // The second header step needs ArtViewIdTable, which is only filled by
                    // PreparePositionLists, so it cannot move up next to Part1.
                    m_oexprops.InitHeaderData_Part2(viewcontrol.ExportView, itemfilter.ArtViewIdTable);

                    iPerformOexExport(itemfilter, results, interactive);
                }
                else
                {
                    string resmsg = Properties.Resources.OexExportClass_ErrNoArticles;
                    // No result entries are added here; the run ends with only this state and
                    // message.
                    results.StateCode_ = OexExportResultsState.ExportNotPossible;
                    results.ResultMsg_ = resmsg;
                    m_log.Error(resmsg);
                }
            }
            catch (ArgumentNullException ex)
            {
                // Each catch stores the exception in the results and logs it without rethrowing,
                // so callers always get a results object back. ArgumentNullException must come
                // before ArgumentException because it derives from it. StateCode keeps whatever
                // value was set before the failure.
                results.ExInfo_ = new ExceptionInformationClass(ex);
                results.ExInfo_.ExMessage = ex.Message;
                m_log.Error(results.ExInfo.GetLoggableExceptionMessage());
            }
            catch (ArgumentException ex)
            {
                results.ExInfo_ = new ExceptionInformationClass(ex);
                results.ExInfo_.ExMessage = ex.Message;
                m_log.Error(results.ExInfo.GetLoggableExceptionMessage());
            }
            catch (InvalidOperationException ex)
            {
                results.ExInfo_ = new ExceptionInformationClass(ex);
                results.ExInfo_.ExMessage = ex.Message;
                m_log.Error(results.ExInfo.GetLoggableExceptionMessage());
            }
            catch (OexExportException ex)
            {
                results.ExInfo_ = new ExceptionInformationClass(ex);
                results.ExInfo_.ExMessage = ex.Message;
                m_log.Error(results.ExInfo.GetLoggableExceptionMessage());
            }
            catch (Exception ex)
            {
                results.ExInfo_ = new ExceptionInformationClass(ex);
                results.ExInfo_.ExMessage = ex.Message;
                m_log.Error(results.ExInfo.GetLoggableExceptionMessage());
            }
            finally
            {
                // Runs on success and on failure alike, so the basket never stays in the export
                // view.
                viewcontrol.ResetToInitialView();
                viewcontrol = null;

                // TimeEnd is set even after an exception, so the results always hold a full time
                // span.
                results.TimeEnd = DateTime.Now;

                // Reset cursor.
                iserverapp.UnsetWaitCursor();
            }

            m_log.Trace("Leave.");
            return results;
        }


        //===============================================================================================
        // Non-public methods
        //-----------------------------------------------------------------------------------------------

        private bool iTranslateInputParams(OexExportParams p_params)
        {
            m_log.Trace("Enter.");

            // Builds new properties from the server application and the registry settings in the
            // parameters, replacing those of any earlier run.
            m_oexprops = new OexProperties(m_serverapp, p_params.RegSettings);

            m_log.Trace("Leave.");
            // Only the Interactive flag is passed back; it later decides how the file manager is
            // built.
            return p_params.Interactive;
        }

        private void iPerformOexExport(ViewItemFilter p_vitemfilter, OexExportResultsClass p_results, bool p_interactive)
        {
            m_log.Trace("Enter.");

            // The interactive flag goes to the file manager, which iDetermineDestinationPath later
            // uses.
            m_filemgr = new OexFileManager(m_oexprops.RegSettings, p_interactive);

            // With ExportPerMan set, one document is written per manufacturer; otherwise a single
            // document covers all items.
            if (m_oexprops.RegSettings.ExportPerMan)
            {
                // The dialog gets the manufacturer IDs found by the filter and edits ExtProjData,
                // which the exports below read.
                var projinfo_dialog = new OexExtProjInfoDialog(
                    m_serverapp,
                    m_oexprops.ExtProjData,
                    p_vitemfilter.ManIds,
                    m_oexprops.RegSettings.ExportPerMan,
                    null);

                // Any dialog result other than OK ends the run as UserAbort, with no result
                // entries.
                if (DialogResult.OK != projinfo_dialog.ShowDialog())
                {
                    string resmsg = Resources.OexExportClass_ResMsgExportCanceledManually;
                    p_results.ResultMsg_ = resmsg;
                    p_results.StateCode_ = OexExportResultsState.UserAbort;
                    m_log.Info(resmsg);
                    return;
                }

                var reqdate = m_oexprops.ExtProjData.General.Delivery.RequestedDate;
                if (reqdate.Export)
                {
                    // Only the date parts are compared. A requested date of yesterday 23:59
                    // against now at today 00:01 counts as past, while any time earlier today
                    // still passes.
                    if (reqdate.Value.Date < DateTime.Now.Date)
                    {
                        string resmsg = Resources.OexExportClass_ResMsgDeliveryDateInThePast;
                        p_results.ResultMsg_ = resmsg;
                        p_results.StateCode_ = OexExportResultsState.ExportNotPossible;
                        m_log.Info(resmsg);
                        return;
                    }
                }

                OexExportContext eprops = m_oexprops.ExportContext;

                // ExportStructure chooses the hierarchical position trees over the flat
                // per-manufacturer tables.
                if (m_oexprops.RegSettings.ExportStructure)
                {
                    foreach (var kv in p_vitemfilter.ManPosTrees)
                    {
                        // The table is cleared so that only this manufacturer's tree is in the
                        // shared context during the export that follows.
                        eprops.PositionTable = null;
                        eprops.PositionTree = kv.Value;
                        iSingleManufacturerExport(p_vitemfilter, p_results, kv.Key);
                        // Stops at the first cancelled manufacturer; entries already added for
                        // earlier manufacturers stay in the results.
                        if (p_results.StateCode == OexExportResultsState.UserAbort)
                            return;
                    }
                }
                else
                {
                    foreach (var kv in p_vitemfilter.ManPosTables)
                    {
                        // Sets this manufacturer's flat table and clears the tree, the reverse of
                        // the structured branch.
                        eprops.PositionTable = kv.Value;
                        eprops.PositionTree = null;
                        iSingleManufacturerExport(p_vitemfilter, p_results, kv.Key);
                        if (p_results.StateCode == OexExportResultsState.UserAbort)
                            return;
                    }
                }
            }
            else // export all in single file
            {
                // A null manufacturer list is passed because the single-file export is not split
                // by manufacturer.
                var projinfo_dialog = new OexExtProjInfoDialog(
                    m_serverapp,
                    m_oexprops.ExtProjData,
                    (string[])null,
                    m_oexprops.RegSettings.ExportPerMan,
                    null);

                if (DialogResult.OK != projinfo_dialog.ShowDialog())
                {
                    string resmsg = Resources.OexExportClass_ResMsgExportCanceledManually;
                    p_results.ResultMsg_ = resmsg;
                    p_results.StateCode_ = OexExportResultsState.UserAbort;
                    m_log.Info(resmsg);
                    return;
                }

                var reqdate = m_oexprops.ExtProjData.General.Delivery.RequestedDate;
                if (reqdate.Export)
                {
                    if (reqdate.Value.Date < DateTime.Now.Date)
                    {
                        string resmsg = Resources.OexExportClass_ResMsgDeliveryDateInThePast;
                        p_results.ResultMsg_ = resmsg;
                        p_results.StateCode_ = OexExportResultsState.ExportNotPossible;
                        m_log.Info(resmsg);
                        return;
                    }
                }

                OexExportContext eprops = m_oexprops.ExportContext;

                if (m_oexprops.RegSettings.ExportStructure)
                {
                    // The whole-project tree or table is taken from the filter here instead of the
                    // per-manufacturer dictionaries.
                    eprops.PositionTree = p_vitemfilter.PositionTree;
                    eprops.PositionTable = null;
                }
                else
                {
                    eprops.PositionTree = null;
                    eprops.PositionTable = p_vitemfilter.ArtPosTable;
                }

                // A single call covers the whole project; it adds exactly one entry unless the
                // user cancels.
                iSingleFullProjectExport(p_vitemfilter, p_results);
                if (p_results.StateCode == OexExportResultsState.UserAbort)
                    return;
            }

            // Reached only when no cancellation happened; failures of single exports are kept in
            // their own entries and do not change this overall state.
            p_results.StateCode_ = OexExportResultsState.FinishedCompletely;

            m_log.Trace("Leave.");
        }

        private void iSingleManufacturerExport(ViewItemFilter p_vitemfilter, OexExportResultsClass p_results, string p_manid)
        {
            m_log.Trace("Enter.");

            OexExportContext eprops = m_oexprops.ExportContext;
            OexExportResultEntryClass resentry = new OexExportResultEntryClass();

            // Looks up vendor data for this manufacturer; a missing entry or null data falls back
            // to an empty tmpVendorData, so SetVendorData never gets null.
            tmpVendorEntry vendor_entry = m_oexprops.ExtProjData.Vendors.GetEntry(p_manid);
            tmpVendorData vendor_data = new tmpVendorData();
            if (vendor_entry != null)
            {
                vendor_data = vendor_entry.GetVendorData() ?? new tmpVendorData();
            }
            eprops.VendorData.SetVendorData(vendor_data);

            // Per-manufacturer documents use no project pricing, unlike the full-project export.
            eprops.UseProjectPricing = false;

            try
            {
                iSingleOexExport(p_manid, resentry);
            }
            catch (OperationCanceledException)
            {
                // A cancellation drops this entry and sets UserAbort, which the manufacturer loop
                // checks to stop.
                string resmsg = Resources.OexExportClass_ResMsgExportCanceledManually;
                p_results.ResultMsg_ = resmsg;
                p_results.StateCode_ = OexExportResultsState.UserAbort;
                m_log.Info(resmsg);
                return; // don't add the final error entry to the set
            }
            catch (OexExportException ex)
            {
                // Other failures are kept in the entry, which is still added below, so the loop
                // goes on to the next manufacturer.
                resentry.ExInfo_ = new ExceptionInformationClass(ex);
                resentry.ExInfo_.ExMessage = ex.Message;
                m_log.Error(resentry.ExInfo.GetLoggableExceptionMessage());
            }
            catch (Exception ex)
            {
                resentry.ExInfo_ = new ExceptionInformationClass(ex);
                resentry.ExInfo_.ExMessage = ex.Message;
                m_log.Error(resentry.ExInfo.GetLoggableExceptionMessage());
            }

            p_results.AddEntry(resentry);

            m_log.Trace("Leave.");
        }

        private void iSingleFullProjectExport(ViewItemFilter p_vitemfilter, OexExportResultsClass p_results)
        {
            m_log.Trace("Enter.");

            OexExportContext eprops = m_oexprops.ExportContext;
            OexExportResultEntryClass resentry = new OexExportResultEntryClass();

            // The whole-project document uses the general vendor data from ExtProjData, or an
            // empty object when it is null.
            tmpVendorData vdata = m_oexprops.ExtProjData.General.Vendor ?? new tmpVendorData();
            eprops.VendorData.SetVendorData(vdata);

            // Project pricing is turned on only for the single-file export.
            eprops.UseProjectPricing = true;

            try
            {
                // A null manufacturer ID marks the whole-project export for name resolving and
                // path determination.
                iSingleOexExport(null, resentry);
            }
            catch (OperationCanceledException)
            {
                string resmsg = Resources.OexExportClass_ResMsgExportCanceledManually;
                p_results.ResultMsg_ = resmsg;
                p_results.StateCode_ = OexExportResultsState.UserAbort;
                m_log.Info(resmsg);
                return; // don't add the final error entry to the set
            }
            catch (OexExportException ex)
            {
                resentry.ExInfo_ = new ExceptionInformationClass(ex);
                resentry.ExInfo_.ExMessage = ex.Message;
                m_log.Error(resentry.ExInfo.GetLoggableExceptionMessage());
            }
            catch (Exception ex)
            {
                resentry.ExInfo_ = new ExceptionInformationClass(ex);
                resentry.ExInfo_.ExMessage = ex.Message;
                m_log.Error(resentry.ExInfo.GetLoggableExceptionMessage());
            }

            p_results.AddEntry(resentry);

            m_log.Trace("Leave.");
        }

        private void iSingleOexExport(string p_manid, OexExportResultEntryClass p_resentry)
        {
            m_log.Trace("Enter.");

            OexExportContext eprops = m_oexprops.ExportContext;
            RegistrySettings regsett = m_oexprops.RegSettings;

            // The manufacturer ID is resolved through the package manager, and the entry is
            // labelled with both the ID and the name before any work that can fail.
            string manname = tmpVendorEntry.ResolveToManName(m_serverapp.PackageManager, p_manid, true);
            p_resentry.ManID_ = p_manid;
            p_resentry.ManName_ = manname;

            p_resentry.TimeBegin_ = DateTime.Now;

            // Cleared so that the warnings collected below come only from this document.
            eprops.OexDocLog.Clear();
            // The context start time is the entry's start time; iDetermineDestinationPath reads it
            // back.
            eprops.TimeStart = p_resentry.TimeBegin;

            XmlDocument xmldoc = iCreateOexDocument(p_resentry);
            p_resentry.OexDocLog_ = eprops.OexDocLog.GetWarnMessages();
            // StateCode moves forward after each stage, so when an exception escapes, the entry
            // shows the last stage reached.
            p_resentry.StateCode_ = OexExportResultEntryState.XmlDocCreated;

            if (regsett.ValidateXml)
            {
                // A validation failure does not stop the export: the message is stored, and the
                // file is still saved.
                string err = iValidateOexDocument(regsett.SpecVersion.ID, xmldoc);
                p_resentry.StateCode_ = OexExportResultEntryState.XmlDocValidated;

                p_resentry.Validated_ = true;
                p_resentry.ValidationMsg_ = err;
            }

            // This may throw OperationCanceledException, which the single-export callers turn into
            // UserAbort.
            string path = iDetermineDestinationPath(p_manid, p_resentry);
            p_resentry.StateCode_ = OexExportResultEntryState.PathDetermined;

            p_resentry.FilePath_ = path;

            iSaveOexDocumentToFile(xmldoc, path, p_resentry);
            p_resentry.StateCode_ = OexExportResultEntryState.XmlDocSaved;

            m_log.Trace("Leave.");
        }

        private XmlDocument iCreateOexDocument(OexExportResultEntryClass p_resentry)
        {
            m_log.Trace("Enter.");

            XmlDocument xmldoc;
            try
            {
                // OrdersDocument reads m_oexprops, including the position data and vendor data
                // that the caller just put into the export context.
                var docobj = new OrdersDocument(m_oexprops);
                xmldoc = docobj.GetXmlDocument();
            }
            catch (ArgumentNullException ex)
            {
                // Only these three exception types are wrapped with the create-document message;
                // any other type reaches the caller's general catch unwrapped.
                throw iCreateNewOexExportException_CreateDoc(ex, p_resentry);
            }
            catch (ArgumentException ex)
            {
                throw iCreateNewOexExportException_CreateDoc(ex, p_resentry);
            }
            catch (OrdersDocumentException ex)
            {
                throw iCreateNewOexExportException_CreateDoc(ex, p_resentry);
            }

            m_log.Trace("Leave.");
            return xmldoc;
        }

        private string iValidateOexDocument(SpecVersionID p_specversid, XmlDocument p_xmldoc)
        {
            m_log.Trace("Enter.");

            string[] xsd_names;
            // The spec version picks the schema set: one schema for v1_1_1 and an orders schema
            // plus a global schema for each v2 variant.
            switch (p_specversid)
            {
                case SpecVersionID.v1_1_1:
                    xsd_names = new string[] {
                        Resources.oex_orders_1_1_1
                    };
                    break;

                case SpecVersionID.v2_1_0:
                    xsd_names = new string[] { Resources.oex_orders_2_1_1, Resources.oex_global_2_1_0 };
                    break;

                case SpecVersionID.v2_1_0_plus:
                    xsd_names = new string[] { Resources.oex_orders_2_1_1_plus, Resources.oex_global_2_1_0_plus };
                    break;

                default:
                    string ex_msg = Resources.Generic_ExMsgUnknownEnumValue;
                    ex_msg = String.Format(ex_msg, p_specversid);
                    // An unknown version throws ArgumentException, which iSingleOexExport does not
                    // catch, so it ends up in the caller's general catch.
                    throw new ArgumentException(ex_msg, "p_specversid");
            }

            var validator = new OexOrdersValidation();
            validator.ValidateXmlDoc(p_xmldoc, xsd_names, false);

            // Null means valid; an invalid result with an empty ErrorMsg is also returned without
            // a warning being logged.
            string errmsg = validator.IsValid ? null : validator.ErrorMsg;
            if (!string.IsNullOrEmpty(errmsg))
            {
                string resmsg = Resources.OexExportClass_WarnLogValidationError;
                resmsg = String.Format(resmsg, errmsg);
                m_log.Warn(resmsg);
            }

            m_log.Trace("Leave.");
            return errmsg;
        }

        private string iDetermineDestinationPath(string p_manid, OexExportResultEntryClass p_resentry)
        {
            string path;
            try
            {
                // Uses the start time set in iSingleOexExport, so every file of one run gets the
                // start time of its own document.
                DateTime expstart = m_oexprops.ExportContext.TimeStart;
                path = m_filemgr.DetermineDestinationPath(p_manid, expstart);
            }
            catch (OperationCanceledException)
            {
                // Simply propagate to caller so that caller can handle it.
                throw;
            }
            catch (ArgumentNullException ex)
            {
                throw iCreateNewOexExportException_DeterminePath(ex, p_resentry);
            }
            catch (ArgumentException ex)
            {
                throw iCreateNewOexExportException_DeterminePath(ex, p_resentry);
            }
            catch (OexExportException ex)
            {
                // Argument errors and export errors from the file manager get the determine-path
                // message.
                throw iCreateNewOexExportException_DeterminePath(ex, p_resentry);
            }
            return path;
        }

        private void iSaveOexDocumentToFile(System.Xml.XmlDocument p_xmldoc, string p_path, OexExportResultEntryClass p_resentry)
        {
            m_log.Trace("Enter.");

            try
            {
                // XmlDocument.Save writes the file at the path given.
                p_xmldoc.Save(p_path);
            }
            catch (ArgumentNullException ex)
            {
                throw iCreateNewOexExportException_SaveDoc(ex, p_resentry);
            }
            catch (ArgumentException ex)
            {
                throw iCreateNewOexExportException_SaveDoc(ex, p_resentry);
            }
            catch (System.Xml.XmlException ex)
            {
                throw iCreateNewOexExportException_SaveDoc(ex, p_resentry);
            }
            catch (Exception ex)
            {
                // Every remaining exception type is wrapped as well, so this method only ever
                // throws OexExportException.
                throw iCreateNewOexExportException_SaveDoc(ex, p_resentry);
            }

            m_log.Trace("Leave.");
        }

        private OexExportException iCreateNewOexExportException_CreateDoc(Exception p_ex, OexExportResultEntryClass p_resentry)
        {
            // Each stage has its own fixed English message for the wrapper, while the original
            // message is kept in the entry.
            string newmsg = "The OEX document could not be created.";
            return iCreateNewOexExportException(newmsg, p_ex, p_resentry);
        }

        private OexExportException iCreateNewOexExportException_DeterminePath(Exception p_ex, OexExportResultEntryClass p_resentry)
        {
            string newmsg = "A destination path and file name could not be determined.";
            return iCreateNewOexExportException(newmsg, p_ex, p_resentry);
        }

        private OexExportException iCreateNewOexExportException_SaveDoc(Exception p_ex, OexExportResultEntryClass p_resentry)
        {
            string newmsg = "Saving the OEX document failed.";
            return iCreateNewOexExportException(newmsg, p_ex, p_resentry);
        }

        /// <summary>
        /// First records the original exception in the entry, then returns a wrapper that keeps it
        /// as the inner exception. The caller's OexExportException catch later replaces the entry's
        /// ExInfo with the wrapper's information.
        /// </summary>
        private OexExportException iCreateNewOexExportException(string p_newmsg, Exception p_ex, OexExportResultEntryClass p_resentry)
        {
            p_resentry.ExInfo_ = new ExceptionInformationClass(p_ex);
            p_resentry.ExInfo_.ExMessage = p_ex.Message;

            return new OexExportException(p_newmsg, p_ex);
        }

        /// <summary>
        /// Casts each item to BasketViewItem and copies its ItemId into the same index; an empty
        /// input gives an empty array, and an item of another type throws InvalidCastException.
        /// </summary>
        private string[] iTranslateArtVItemsToBskVIds(ArticleViewItem2[] p_avilst)
        {
            m_log.Trace("Enter.");

            string[] vitemarr = new string[p_avilst.Length];
            for (int i = 0; i < p_avilst.Length; i++)
            {
                vitemarr[i] = ((BasketViewItem)p_avilst[i]).ItemId;
            }

            m_log.Trace("Leave.");
            return vitemarr;
        }

#pragma warning restore 1591
    }
}

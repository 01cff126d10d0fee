/*
 * Decides where an export file is written. The constructor fixes a mode from the registry
 * settings: either a configured default path whose ${...} placeholders FormatedPath expands per
 * call, or, for interactive runs only, a path the user picks in a save dialog. Non-interactive
 * runs without a default path throw OexExportException. DetermineDestinationPath dispatches on
 * that mode and inserts the vendor ID into the file name when one is given and not already placed.
 * It then rejects paths with characters invalid for the directory or the file name.
 */
using System;

using System.Windows.Forms;
using System.IO;

using RenraDex.Properties;

using RenraDex.OexOrders.Config;

using Logger = NLog.Logger;


namespace RenraDex.OexOrders
{
    internal class OexFileManager
    {
        private static readonly Logger m_log;

        private enum State
        {
            DefaultPathUsage,
            ManualPathSelection
        }

        /// <summary>
        /// Always overwritten by iInitStateAndPath before any path is determined.
        /// </summary>
        private State m_internal_state = State.ManualPathSelection;

        /// <summary>
        /// In default mode this holds the path template. In manual mode it is null until the first
        /// dialog, then keeps the chosen file so later calls reuse it without asking again.
        /// </summary>
        private string m_selected_path;

        private RegistrySettings m_regset;

        static OexFileManager()
        {
            m_log = Logging.OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        public OexFileManager(RegistrySettings p_regset, bool p_interactive)
        {
            m_log.Trace("Enter.");

            if (null == p_regset) { throw new ArgumentNullException("p_regset"); }
            m_regset = p_regset;

            iInitStateAndPath(p_interactive);
        }

        private void iInitStateAndPath(bool p_interactive)
        {
            m_log.Trace("Enter.");

            if (m_regset.UseDefExpPath)
            {
                // Choosing the default path with no path configured is an error even for
                // interactive runs; the dialog is not offered as a fallback.
                if (string.IsNullOrEmpty(m_regset.DefExportPath))
                {
                    throw new
                        OexExportException(Properties.Resources.OexFileManager_ExMsgNoDefExportPathDefined);
                }

                m_internal_state = State.DefaultPathUsage;
                m_selected_path = m_regset.DefExportPath;
            }
            else if (p_interactive)
            {
                m_internal_state = State.ManualPathSelection;
                m_selected_path = null;
            }
            else
            {
                throw new
                    OexExportException(Properties.Resources.OexFileManager_ExMsgNoDefExportPathDefined);
            }

            m_log.Trace("Leave.");
        }

        public string DetermineDestinationPath(string p_manid, DateTime p_tstart)
        {
            m_log.Trace("Enter.");

            string path;

            switch (m_internal_state)
            {
                case State.DefaultPathUsage:
                    path = iGetPathFromDefault(p_manid, p_tstart);
                    break;
                case State.ManualPathSelection:
                    path = iGetPathFromUser(p_manid);
                    break;
                default:
                    throw new
                        OexExportException(Properties.Resources.OexFileManager_ExMsgNoDefExportPathDefined);
            }

            m_log.Trace("Leave.");
            return path;
        }

        private string iGetPathFromDefault(string p_manid, DateTime p_timestart)
        {
            m_log.Trace("Enter.");

            // Placeholders take their date and time from p_timestart rather than the current
            // clock, so calls with the same start time produce the same values.
            FormatedPath dynpart = new FormatedPath(m_regset.SpecVersion, p_timestart);

            string path = dynpart.ExpandPath(m_selected_path, p_manid);
            // Appending only when the template did not place ${MANID} keeps the vendor ID from
            // appearing twice.
            if ((null != p_manid) && !dynpart.ManIdMatched)
            {
                path = iAppendManID(path, p_manid);
            }

            iEnsurePathHasNoInvalidCharacters(path);

            m_log.Trace("Leave.");
            return path;
        }

        private string iGetPathFromUser(string p_manid)
        {
            m_log.Trace("Enter.");

            string path;

            if (null != m_selected_path)
            {
                path = iAppendManID(m_selected_path, p_manid);
            }
            else
            {
                SaveFileDialog save_file_dlg = new SaveFileDialog();

                save_file_dlg.CheckFileExists = false;
                save_file_dlg.CheckPathExists = true;
                save_file_dlg.OverwritePrompt = true;

                save_file_dlg.DefaultExt = "xml";
                save_file_dlg.Filter = Properties.Resources.Generic_SaveFileDlgFilter_ForXmlFiles
                                        + "|"
                                        + Properties.Resources.Generic_SaveFileDlgFilter_ForAllFiles;

                // --
                if (DialogResult.OK != save_file_dlg.ShowDialog())
                {
                    // Cancelling the dialog aborts through OperationCanceledException, which the
                    // caller has to expect. m_selected_path stays null, so the next call asks
                    // again.
                    throw new OperationCanceledException();
                }

                // --
                m_selected_path = save_file_dlg.FileName;
                path = m_selected_path;
                // A null vendor ID leaves the chosen file name unchanged on this first call.
                if (null != p_manid)
                {
                    path = iAppendManID(path, p_manid);
                }
            }

            iEnsurePathHasNoInvalidCharacters(path);

            m_log.Trace("Leave.");
            return path;
        }

        /// <summary>
        /// Inserts the vendor ID before a trailing ".xml", or appends it followed by ".xml". With
        /// "ab12", both "C:\out\orders.xml" and "C:\out\orders" become "C:\out\orders.ab12.xml".
        /// </summary>
        private string iAppendManID(string p_path, string p_manid)
        {
            m_log.Trace("Enter.");

            string path;

            // The check is case-sensitive, so "orders.XML" becomes "orders.XML.ab12.xml".
            if (p_path.EndsWith(".xml"))
            {
                path = p_path.Substring(0, p_path.Length - 4);
            }
            else
            {
                path = p_path;
            }

            path = path + "." + p_manid + ".xml";

            m_log.Trace("Leave.");
            return path;
        }

        private void iEnsurePathHasNoInvalidCharacters(string p_path)
        {
            if (iHasPathInvalidCharacters(p_path))
            {
                throw new OexExportException(Properties.Resources.OexFileManager_ExMsgPathContainsInvalidChars);
            }
        }

        /// <summary>
        /// The directory part is checked against the invalid path characters, and the file name
        /// against the separate, larger set of invalid file-name characters.
        /// </summary>
        private bool iHasPathInvalidCharacters(string p_path)
        {
            char[] invalid_chars = Path.GetInvalidPathChars();

            string curpart = Path.GetDirectoryName(p_path);

            bool dir_has_invalids = !(-1 == curpart.IndexOfAny(invalid_chars));  // Ref:MSDN:"IndexOfAny() => index of occurrence or -1 if no occurrence";

            // --

            invalid_chars = Path.GetInvalidFileNameChars();

            curpart = Path.GetFileName(p_path);

            bool fnam_has_invalids = !(-1 == curpart.IndexOfAny(invalid_chars));  // Ref:MSDN:"IndexOfAny() => index of occurrence or -1 if no occurrence";

            return (dir_has_invalids || fnam_has_invalids);
        }
    }
}

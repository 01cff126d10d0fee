using EAICOM;
using RALVOTIAServer;

namespace RenraDex.Dialogs {

    /// <summary>
    /// Utility class to create simple message dialogs like Information, Error and Warning
    /// without knowing server specifics.
    /// </summary>
    public static class PrirolioMsgBox {

        /// <summary>
        /// Shows a string in an information dialog for the current server type.
        /// </summary>
        /// <param name="p_serverapp">Current server application instance</param>
        /// <param name="p_msg">Message to show</param>
        /// <exception cref="System.ArgumentNullException">Server application instance is null</exception>
        public static void Information(Application p_serverapp, string p_msg) {
            // The instance is checked before any call, because both the message box service and
            // the dialog title, ApplicationName, come from it. This check does not cover what
            // GetMessageBox returns.
            if (p_serverapp == null) throw new System.ArgumentNullException("p_serverapp");
            // Only the first button slot is used, so both the default and escape indexes are 0 and
            // either key closes the dialog with OK. The unused slots are filled with
            // MBButton.NoButton.
            p_serverapp.GetMessageBox().Information(p_serverapp.ApplicationName, iAdjustString(p_msg), MBButton.OK, MBButton.NoButton, MBButton.NoButton, 0, 0);
        }

        /// <summary>
        /// Shows a string in an warning dialog for the current server type.
        /// </summary>
        /// <param name="p_serverapp">Current server application instance</param>
        /// <param name="p_msg">Message to show</param>
        /// <exception cref="System.ArgumentNullException">Server application instance is null</exception>
        public static void Warning(Application p_serverapp, string p_msg) {
            if (p_serverapp == null) throw new System.ArgumentNullException("p_serverapp");
            p_serverapp.GetMessageBox().Warning(p_serverapp.ApplicationName, iAdjustString(p_msg), MBButton.OK, MBButton.NoButton, MBButton.NoButton, 0, 0);
        }

        /// <summary>
        /// Asks a yes/no question in a warning dialog for the current server type.
        /// </summary>
        /// <param name="p_serverapp">Current server application instance</param>
        /// <param name="p_msg">Question to ask</param>
        /// <param name="p_default_yes">Default button value on enter key is pressed</param>
        /// <param name="p_escape_yes">Button value on escape key is pressed</param>
        /// <returns>User answer</returns>
        /// <exception cref="System.ArgumentNullException">Server application instance is null</exception>
        public static MBButton Warning_YesNo(Application p_serverapp, string p_msg, bool p_default_yes, bool p_escape_yes) {
            if (p_serverapp == null) throw new System.ArgumentNullException("p_serverapp");
            // The last two arguments are button indexes, not booleans: 0 selects the first button
            // (Yes) and 1 the second (No). With p_default_yes true and p_escape_yes false, Enter
            // answers Yes and Escape answers No. The host's answer is returned without change, so
            // callers compare it with MBButton.Yes or MBButton.No.
            return p_serverapp.GetMessageBox().Warning(p_serverapp.ApplicationName, iAdjustString(p_msg), 
                MBButton.Yes, MBButton.No, MBButton.NoButton, p_default_yes ? 0 : 1, p_escape_yes ? 0 : 1);
        }

        /// <summary>
        /// Shows a string in an error dialog for the current server type.
        /// </summary>
        /// <param name="p_serverapp">Current server application instance</param>
        /// <param name="p_msg">Message to show</param>
        /// <exception cref="System.ArgumentNullException">Server application instance is null</exception>
        public static void Error(Application p_serverapp, string p_msg) {
            if (p_serverapp == null) throw new System.ArgumentNullException("p_serverapp");
            p_serverapp.GetMessageBox().Error(p_serverapp.ApplicationName, iAdjustString(p_msg), MBButton.OK, MBButton.NoButton, MBButton.NoButton, 0, 0);
        }

        /// <summary>
        /// Asks a yes/no question in a error dialog for the current server type.
        /// </summary>
        /// <param name="p_serverapp">Current server application instance</param>
        /// <param name="p_msg">Question to ask</param>
        /// <param name="p_default_yes">Default button value on enter key is pressed</param>
        /// <param name="p_escape_yes">Button value on escape key is pressed</param>
        /// <returns>User answer</returns>
        /// <exception cref="System.ArgumentNullException">Server application instance is null</exception>
        public static MBButton Error_YesNo(Application p_serverapp, string p_msg, bool p_default_yes, bool p_escape_yes) {
            if (p_serverapp == null) throw new System.ArgumentNullException("p_serverapp");
            // Same index rule as Warning_YesNo: 0 picks Yes and 1 picks No, for both the Enter and
            // the Escape key.
            return p_serverapp.GetMessageBox().Error(p_serverapp.ApplicationName, iAdjustString(p_msg),
                MBButton.Yes, MBButton.No, MBButton.NoButton, p_default_yes ? 0 : 1, p_escape_yes ? 0 : 1);
        }

        /// <summary>
        /// Asks a yes/no question in dialog for the current server type.
        /// </summary>
        /// <param name="p_serverapp">Current server application instance</param>
        /// <param name="p_msg">Question to ask</param>
        /// <param name="p_default_yes">Default button value on enter key is pressed</param>
        /// <param name="p_escape_yes">Button value on escape key is pressed</param>
        /// <returns>User answer</returns>
        /// <exception cref="System.ArgumentNullException">Server application instance is null</exception>
        public static MBButton Question_YesNo(Application p_serverapp, string p_msg, bool p_default_yes, bool p_escape_yes) {
            if (p_serverapp == null) throw new System.ArgumentNullException("p_serverapp");
            // Same index rule as Warning_YesNo; only the dialog kind differs.
            return p_serverapp.GetMessageBox().Question(p_serverapp.ApplicationName, iAdjustString(p_msg), 
                MBButton.Yes, MBButton.No, MBButton.NoButton, p_default_yes ? 0 : 1, p_escape_yes ? 0 : 1);
        }

        /// <summary>
        /// Replaces a newline formatting string with an actual newline character
        /// </summary>
        /// <param name="p_str">String to replace in</param>
        /// <returns>p_str with replaced new lines if p_str not null; otherwise a new empty string</returns>
        private static string iAdjustString(string p_str) {
            // Order matters: "\r" is replaced before "\n", so the escaped pair "\r\n" becomes a
            // real CR LF. A null message becomes an empty string, so callers may pass null text
            // and the host never receives null. Only the two-character escape sequences are
            // replaced; text that already holds real line breaks passes through unchanged.
            return (p_str ?? string.Empty).Replace(@"\r", "\r").Replace(@"\n", "\n");
        }

    }
}

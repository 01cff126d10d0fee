using System.Windows.Forms;
using RenraDex.Dialogs;
using RenraDex.OexOrders.Config;

namespace RenraDex.OexOrders
{
    /// <summary>
    /// The plug-in's start: the host calls it with its application object for the export or the
    /// settings command.
    /// </summary>
    public class OexPlugin
    {
        private readonly RALVOTIAServer.Application m_serverapp;

        public OexPlugin(RALVOTIAServer.Application p_serverapp)
        {
            m_serverapp = p_serverapp;
        }

        /// <summary>
        /// Exports the host's current basket with the settings kept in the registry.
        /// </summary>
        public OexExportResults Export()
        {
            var oexparams = new OexExportParamsClass(m_serverapp);
            oexparams.RegSettings.ReadFromRegistry();
            return new OexExportClass(m_serverapp, OexExportClass.InternalExportToken).Start(oexparams);
        }

        /// <summary>
        /// Shows the settings dialog; OK writes the settings to the registry.
        /// </summary>
        public bool Settings()
        {
            RegistrySettings regset = new OexExportParamsClass(m_serverapp).RegSettings;
            regset.ReadFromRegistry();
            if (DialogResult.OK != new OexSettingsDialog(regset, null).ShowDialog())
            {
                return false;
            }
            return regset.WriteToRegistry();
        }
    }
}

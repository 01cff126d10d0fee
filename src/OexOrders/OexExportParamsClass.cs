using System;

using RALVOTIAServer;
using RenraDex.Logging;
using Logger = NLog.Logger;

using RenraDex.OexOrders.Config;

namespace RenraDex.OexOrders
{
    /// <summary>
    /// Export settings for one server application: registry settings under its application key, the
    /// item filter and the interactive flag.
    /// </summary>
    internal class OexExportParamsClass : OexExportParams
    {
        private static readonly Logger m_log;

        // OEX Basket/Server-app
        private Application m_serverapp;

        public RegistrySettings RegSettings
        {
            get { return m_regset; }
        }

        private RegistrySettingsClass m_regset;

        private readonly ViewItemFilterConfigClass m_vitemfilter;

        public ViewItemFilterConfig ExportFilter
        {
            get { return m_vitemfilter; }
        }

        // => Flag:Request source:Interactive vs. Automated/Batch Export

        private bool m_interactive = true;

        public bool Interactive
        {
            get { return m_interactive; }

            set { m_interactive = value; }
        }

        static OexExportParamsClass()
        {
            m_log = Logging.OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        // => Instantiation of OEX Export Parameters
        public OexExportParamsClass(RALVOTIAServer.Application p_serverapp)
        {
            m_log.Trace("Enter.");

            // #1# Ensure parameters are valid

            if (null == p_serverapp)
            {
                ArgumentNullException exanull = new ArgumentNullException("p_serverapp");
                m_log.Error(exanull.Message);
                throw exanull;
            }

            // The application key chooses which registry settings this export reads.
            string szAppKey = p_serverapp.ApplicationKey;

            // #2# Preserve and apply changes to application's registration.
            m_serverapp = p_serverapp;

            // => Instantiate OEX specific 'Registry handler'
            m_regset = new RegistrySettingsClass("PeltaVo", szAppKey);

            // => Instantiate Export Filter view
            m_vitemfilter = new ViewItemFilterConfigClass();

            // #3# Parameters are proper initialized => default operation mode => interactive
            m_interactive = true;
        }
    }
}

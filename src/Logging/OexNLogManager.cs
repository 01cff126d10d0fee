using NLog;
using NLog.Config;
using NLog.Targets;
using System;

namespace RenraDex.Logging
{
    /// <summary>
    ///   <para>
    ///     This is an static class that manages setting up NLog sub systems. It used 'code configuration' to create/setup
    ///     target, type depending on a given constructor parameter.</para>
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     This sealed class is full static (class-level) only.</para>
    /// </remarks>
    internal static class OexNLogManager
    {
        /// <summary>
        ///   <para>
        ///     Denotes types of NLog log 'target sets' that could be created by the CreateNLogFactory method. Each
        ///     'target set' is configured with its individual logging rules.</para>
        /// </summary>
        public enum Type : int
        {
            #region DebugLogger
            /// <summary>
            ///   <para>
            ///     Denotes a target set that logs warnings and above to a file.</para>
            /// </summary>
            DebugLogger = 1,
            #endregion DebugLogger
        }

        #region constants
        /// <summary>
        /// Target 'log' directory for file name template.
        /// </summary>
        private const string c_TARGETDIR = @"${specialfolder:folder=ApplicationData}";

        /// <summary>
        /// Target 'log' sub directory for file name template.
        /// </summary>
        private const string c_TARGETSUBDIR = @"\EasternGraphics\pCon.basket\plugins\oex\log";

        /// <summary>
        /// Target 'log' file name template.
        /// </summary>
        private const string c_TARGETFILE = @"{0}_oex.log";
        #endregion constants

        #region datamembers
        /// <summary>
        ///   <para>
        ///     The NLog factory used by this library.</para>
        /// </summary>
        private static LogFactory m_logfactory;
        #endregion datamembers

        #region properties
        /// <summary>
        ///   <para>
        ///     The NLog factory used by this library.</para>
        /// </summary>
        public static LogFactory LogFactory
        {
            get
            {
                return OexNLogManager.m_logfactory;
            }
        }
        #endregion properties

        #region ctor
        /// <summary>
        /// The type initializer builds the file logger on first use of the class. After
        /// DestroyNLogFactory, LogFactory returns null because nothing recreates it.
        /// </summary>
        static OexNLogManager()
        {
            OexNLogManager.m_logfactory = OexNLogManager.CreateNLogFactory(
                OexNLogManager.Type.DebugLogger
                );
        }
        #endregion ctor

        #region methods
        #region public static methods
        /// <summary>
        ///   <para>
        ///     Close and destroys any NLog factory that might exist, so that any open file targets get closed
        ///     properly.</para>
        /// </summary>
        public static void DestroyNLogFactory()
        {
            if (OexNLogManager.m_logfactory != null)
            {
                if (OexNLogManager.m_logfactory.Configuration != null)
                {
                    OexNLogManager.m_logfactory.Shutdown();
                    OexNLogManager.m_logfactory.Configuration = null;
                }
                OexNLogManager.m_logfactory = null;
                // The forced collection runs after the configuration is closed and released, so
                // objects that held the open file targets can be finalized.
                System.GC.Collect();
            }
        }

        /// <summary>
        ///   <para>
        ///     Create an NLog factory that creates a logging objects of a given target type.</para>
        /// </summary>
        /// <param name="p_type">
        ///   <para>
        ///     The logging factory type to create, whereby each type denotes a logging target set.</para>
        /// </param>
        /// <returns>
        ///   <para>
        ///     The newly created logging factory that can be used to create log objects that can be used for logging.</para>
        /// </returns>
        public static LogFactory CreateNLogFactory(OexNLogManager.Type p_type)
        {
            var nlconfig = new LoggingConfiguration();

            if (p_type == (OexNLogManager.Type.DebugLogger))
            {
                string layoutdate = "${date:format=yyyy-MM-dd HH\\:mm\\:ss.ffff}";
                string layoutlevel = "${level}";
                string layoutcallsite = "${" + "callsite:" + "filename=false:" + "includesourcepath=false:" + "className=true:" + "methodname=true:" + "}";
                string layoutmessage = "${message}";
                string layout = layoutdate + "  " + layoutlevel + "  " + layoutcallsite + "()  " + layoutmessage;

                // Now for our target's 'Fullname' property (subject to our constant data) which will denote the
                // complete file name (of the log file) that will be used for logging with that target below.
                string fullname = c_TARGETDIR + @"\" + c_TARGETSUBDIR + @"\";
                // The file name is fixed once, when the factory is created, from the local time
                // with second resolution. For example, 2024-03-05_141502_oex.log. Two factories
                // created within the same second share a file.
                fullname += string.Format(c_TARGETFILE, System.DateTime.Now.ToString("yyyy-MM-dd_HHmmss"));

                var filetarget = new FileTarget
                {
                    Layout = layout,
                    FileName = fullname,
                    CreateDirs = true,
                    AutoFlush = true,
                    BufferSize = 4096, // 4 KB
                    KeepFileOpen = false,
                    LineEnding = LineEndingMode.CRLF,
                    DeleteOldFileOnStartup = false,
                    EnableFileDelete = false,
                    Header = "----------------------------------------------------",
                };

                nlconfig.AddTarget("OexNLogTargetFile", filetarget);

                // Only Warn, Error and Fatal from any logger name reach the file.
                var filerule = new LoggingRule("*", LogLevel.Warn, filetarget);

                nlconfig.LoggingRules.Add(filerule);
            }
            else
            {
                // The message holds the parameter name, not a description.
                throw new ArgumentException("p_type");
            }

            // The configuration is also assigned explicitly, so that DestroyNLogFactory can read,
            // close and clear it.
            return new LogFactory(nlconfig) { Configuration = nlconfig };
        }

        /// <summary>
        /// Recursively get the message of a (nested) exception.
        /// </summary>
        public static string GetLoggableExceptionMessage(Exception p_ex)
        {
            Exception ex = p_ex;
            // Starting from the outermost exception, each inner exception is prepended, so the
            // output lists the innermost exception first. The outer message is repeated on the
            // first line. For A wrapping B, the output is A's message, then B's block, then A's
            // block.
            string exmsg = @"-----" + "\n" + ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace;
            while (ex.InnerException != null)
            {
                ex = ex.InnerException;
                exmsg = @"-----" + "\n" + ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace + "\n" + exmsg;
            }
            exmsg = p_ex.Message + "\n" + exmsg;
            return exmsg;
        }

        #endregion public static methods
        #endregion methods
    }
}

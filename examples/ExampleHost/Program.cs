// Example host program: loads a basket file into the host stand-in, runs the plug-in's start for
// "export" or "settings", prints the export results and writes the project's application data back
// to the basket file, as the host saves its project.
using System;
using HostStandIn;
using RenraDex.OexOrders;

namespace ExampleHost
{
    internal static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment, and the settings command shows a
        /// dialog.
        /// </summary>
        [STAThread]
        private static int Main(string[] p_args)
        {
            // Exactly two arguments are required. The command word is compared case-sensitively,
            // and any other input ends with exit code 2.
            if (p_args.Length != 2 || (p_args[1] != "export" && p_args[1] != "settings"))
            {
                Console.Error.WriteLine("usage: ExampleHost.exe <basket.xml> export|settings");
                return 2;
            }
            // Visual styles must be enabled before any form or control is created, so this call
            // runs before the plug-in is used.
            System.Windows.Forms.Application.EnableVisualStyles();
            RALVOTIAServer.Application app = StandInHost.Load(p_args[0]);
            var plugin = new OexPlugin(app);

            // The settings command exits with 0 whether or not anything was saved, and it does not
            // write the basket file back.
            if (p_args[1] == "settings")
            {
                Console.WriteLine(plugin.Settings() ? "Settings saved." : "Settings not changed.");
                return 0;
            }

            OexExportResults results = plugin.Export();
            Console.WriteLine("State: {0}", results.StateCode);
            if (!string.IsNullOrEmpty(results.ResultMsg)) { Console.WriteLine("Message: {0}", results.ResultMsg); }
            if (results.ExOccured) { Console.WriteLine("Error: {0}", results.ExInfo.ExMessage); }
            foreach (OexExportResultEntry entry in results.ResultEntries)
            {
                // An entry with a null ManID is reported as the single document for all
                // manufacturers.
                Console.WriteLine("Document: {0}", entry.ManID == null ? "all manufacturers" : entry.ManName + " (" + entry.ManID + ")");
                Console.WriteLine("  State: {0}", entry.StateCode);
                Console.WriteLine("  Path: {0}", entry.FilePath);
                // A validated entry with a null ValidationMsg is printed as valid.
                if (entry.Validated) { Console.WriteLine("  Validation: {0}", entry.ValidationMsg ?? "valid"); }
                if (entry.ExOccured) { Console.WriteLine("  Error: {0}", entry.ExInfo.ExMessage); }
                foreach (string warning in entry.OexDocLog) { Console.WriteLine("  Warning: {0}", warning); }
            }
            // The basket file is written whatever the export's state, provided Export returned
            // without throwing.
            StandInHost.Save(app, p_args[0]);
            // Only FinishedCompletely gives exit code 0; every other state gives 1.
            return results.StateCode == OexExportResultsState.FinishedCompletely ? 0 : 1;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using HostStandIn;
using Microsoft.Win32;
using RenraDex.OexOrders;
using RenraDex.OexOrders.Config;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RenraDex.Tests
{
    /// <summary>
    /// A basket file in a fresh folder, loaded into the host stand-in, with the plug-in's start over it
    /// and the registry settings of its own application key.
    /// </summary>
    internal sealed class TestBasket
    {
        /// <summary>Per test process, so that test runs side by side don't share registry settings.</summary>
        public static readonly string AppKey = "RENRADEX-TESTS-" + System.Diagnostics.Process.GetCurrentProcess().Id;
        public readonly string Dir;
        public readonly string BasketPath;
        public RALVOTIAServer.Application App;

        public TestBasket(string p_example = "basket-small.xml", Action<XmlDocument> p_edit = null)
        {
            Dir = Path.Combine(Path.GetTempPath(), "renradex-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            var doc = new XmlDocument();
            doc.Load(Path.Combine(ExamplesDir, p_example));
            doc.DocumentElement.SetAttribute("key", AppKey);
            if (p_edit != null) { p_edit(doc); }
            BasketPath = Path.Combine(Dir, "basket.xml");
            doc.Save(BasketPath);
            foreach (string png in Directory.GetFiles(ExamplesDir, "*.png")) { File.Copy(png, Path.Combine(Dir, Path.GetFileName(png))); }
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\PeltaVo\" + AppKey, false);
            StandInHost.MessageBoxHook = null;
            App = StandInHost.Load(BasketPath);
        }

        public static string ExamplesDir
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(dir, "examples"))) { dir = Path.GetDirectoryName(dir); }
                return Path.Combine(dir, "examples");
            }
        }

        /// <summary>The settings as the plug-in reads them; p_change's changes are written to the registry.</summary>
        public RegistrySettings Settings(Action<RegistrySettings> p_change = null)
        {
            var regset = new RegistrySettingsClass("PeltaVo", AppKey);
            regset.ReadFromRegistry();
            if (p_change != null) { p_change(regset); regset.WriteToRegistry(); }
            return regset;
        }

        /// <summary>Settings that write to a default path in this folder, without a save dialog.</summary>
        public string UseDefaultPath(SpecVersionID p_version, Action<RegistrySettings> p_change = null)
        {
            string path = Path.Combine(Dir, "order.xml");
            Settings(s =>
            {
                s.SpecVersion = Factory.CreateNew_OexOrdersSpecVersion(p_version);
                s.UseDefExpPath = true;
                s.DefExportPath = path;
                if (p_change != null) { p_change(s); }
            });
            return path;
        }

        /// <summary>Runs the export from the plug-in's start; p_onform answers each dialog that opens.</summary>
        public OexExportResults Export(Func<Form, bool> p_onform = null)
        {
            OexExportResults results = null;
            Ui.Drive(() => results = new OexPlugin(App).Export(), p_onform ?? Ui.Confirm);
            return results;
        }

        public XmlDocument Saved()
        {
            StandInHost.Save(App, BasketPath);
            var doc = new XmlDocument();
            doc.Load(BasketPath);
            return doc;
        }
    }

    internal static class Ui
    {
        /// <summary>
        /// Runs p_action; each form that opens meanwhile is handed to p_onform from a timer tick of
        /// the form's own message loop, once no Load is pumping messages, until p_onform says it has
        /// been handled. A failure of p_onform, or a minute gone by, closes the open forms and fails.
        /// </summary>
        public static void Drive(Action p_action, Func<Form, bool> p_onform)
        {
            var handled = new HashSet<Form>();
            Exception failure = null;
            DateTime deadline = DateTime.Now.AddMinutes(1);
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                if (new StackTrace().GetFrames().Any(f => f.GetMethod().Name == "OnLoad" || f.GetMethod().Name.EndsWith("_Load"))) { return; }
                try
                {
                    if (failure == null && DateTime.Now > deadline) { throw new TimeoutException("A dialog stayed open."); }
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (failure == null && form.Visible && !handled.Contains(form) && p_onform(form)) { handled.Add(form); }
                    }
                }
                catch (Exception ex) { failure = failure ?? ex; }
                if (failure != null) { foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList()) { form.Close(); } }
            };
            timer.Start();
            try { p_action(); }
            finally { timer.Stop(); timer.Dispose(); }
            if (failure != null) { throw new Xunit.Sdk.XunitException("While answering a dialog: " + failure); }
        }

        /// <summary>Presses the form's OK button.</summary>
        public static bool Confirm(Form p_form)
        {
            Get<Button>(p_form, "btnOK").PerformClick();
            return true;
        }

        public static bool Cancel(Form p_form)
        {
            Get<Button>(p_form, "btnCancel").PerformClick();
            return true;
        }

        /// <summary>A field of a form or control, such as one of its controls.</summary>
        public static T Get<T>(object p_owner, string p_name)
        {
            FieldInfo field = p_owner.GetType().GetField(p_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            Assert.NotNull(field);
            return (T)field.GetValue(p_owner);
        }
    }
}

// Stand-in of the host: the application object with its services and the project, loaded from a
// basket file (see the README for the format).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using EAICOM;

namespace HostStandIn
{
    /// <summary>
    /// Loads a basket file into the stand-in host and writes the project's application data back.
    /// </summary>
    public static class StandInHost
    {
        /// <summary>
        /// When set, answers every message box instead of a WinForms message box. It gets the kind
        /// (Information, Warning, Error, Question or Question2), the message and the button labels,
        /// and returns the index of the button pressed.
        /// </summary>
        public static Func<string, string, string[], int> MessageBoxHook;

        public static RALVOTIAServer.Application Load(string p_basketpath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(p_basketpath);
            return new Host(doc, Path.GetDirectoryName(Path.GetFullPath(p_basketpath)));
        }

        /// <summary>
        /// The application data lives in the loaded basket document, so the document is written.
        /// </summary>
        public static void Save(RALVOTIAServer.Application p_app, string p_basketpath)
        {
            ((Host)p_app).m_doc.Save(p_basketpath);
        }

        internal static string Attr(XmlElement p_el, string p_name, string p_default)
        {
            string value = p_el == null ? "" : p_el.GetAttribute(p_name);
            return value == "" ? p_default : value;
        }

        internal static decimal Dec(XmlElement p_el, string p_name, decimal p_default)
        {
            string value = Attr(p_el, p_name, null);
            return value == null ? p_default : decimal.Parse(value, CultureInfo.InvariantCulture);
        }

        internal static bool Bool(XmlElement p_el, string p_name, bool p_default)
        {
            string value = Attr(p_el, p_name, p_default ? "true" : "false");
            return value == "true" || value == "1";
        }
    }

    internal class Host : RALVOTIAServer.Application, BasketModule, PackageManager, ImageFactory, Locale,
        ProjectManager, Project2, ProjectSettings2
    {
        internal readonly XmlDocument m_doc;
        private readonly XmlElement m_root;
        private readonly XmlElement m_project;
        private readonly Bsk m_basket;
        private readonly MsgBox m_msgbox = new MsgBox();

        public Host(XmlDocument p_doc, string p_dir)
        {
            m_doc = p_doc;
            m_root = p_doc.DocumentElement;
            m_project = (XmlElement)m_root.SelectSingleNode("project") ?? (XmlElement)m_root.AppendChild(p_doc.CreateElement("project"));
            m_basket = new Bsk(m_root, p_dir);
        }

        #region Application
        public string Name { get { return ApplicationName; } }
        public string ApplicationName { get { return m_root.GetAttribute("application"); } }
        public string ApplicationVersion { get { return m_root.GetAttribute("version"); } }
        public string ApplicationKey { get { return m_root.GetAttribute("key"); } }
        public ProjectManager ProjectManager { get { return this; } }
        public BasketModule BasketModule { get { return this; } }
        public PackageManager PackageManager { get { return this; } }
        public CatalogManager CatalogManager { get { return null; } }
        public Locale Locale { get { return this; } }
        public EAICOM.MessageBox GetMessageBox() { return m_msgbox; }
        public ImageFactory GetImageFactory() { return this; }
        public void SetWaitCursor() { }
        public void UnsetWaitCursor() { }
        #endregion

        #region BasketModule, PackageManager, ImageFactory, Locale
        public Basket Basket { get { return m_basket; } }

        public BasketView CurrentBasketView
        {
            get { return m_basket.m_current; }
            set { m_basket.m_current = (View)value; }
        }

        /// <summary>Null for an unknown manufacturer.</summary>
        public string GetManufacturerName(string p_manid)
        {
            XmlElement man = m_root.SelectNodes("manufacturer").Cast<XmlElement>().FirstOrDefault(m => m.GetAttribute("id") == p_manid);
            return man == null ? null : man.GetAttribute("name");
        }

        /// <summary>Copies the file that the URI (a file URI or a path) names.</summary>
        public void SaveImageFromURI(string p_uri, string p_filepath)
        {
            Uri uri;
            File.Copy(Uri.TryCreate(p_uri, UriKind.Absolute, out uri) && uri.IsFile ? uri.LocalPath : p_uri, p_filepath, true);
        }

        public object GetEffectiveProductDataLanguages()
        {
            return m_root.GetAttribute("languages").Split(',').Select(l => l.Trim()).ToArray();
        }
        #endregion

        #region Project
        public Project2 CurrentProject { get { return this; } }
        public ProjectSettings ProjectSettings { get { return this; } }
        public string ProjectNumber { get { return m_project.GetAttribute("number"); } }

        public string ProjectDescription
        {
            get { return m_project.GetAttribute("description"); }
            set { m_project.SetAttribute("description", value); }
        }

        /// <summary>The element named p_tag under the project's appdata, made when missing.</summary>
        public object GetAppData(string p_tag)
        {
            XmlElement appdata = (XmlElement)m_project.SelectSingleNode("appdata") ?? (XmlElement)m_project.AppendChild(m_doc.CreateElement("appdata"));
            XmlElement node = appdata.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.Name == p_tag) ?? (XmlElement)appdata.AppendChild(m_doc.CreateElement(p_tag));
            return DNode.Wrap(node);
        }
        #endregion
    }

    /// <summary>
    /// A WinForms message box, or StandInHost.MessageBoxHook when set. WinForms can't label its
    /// buttons, so Question2 shows Yes/No/Cancel and names the labels in the text.
    /// </summary>
    internal class MsgBox : EAICOM.MessageBox
    {
        public MBButton Information(string p_title, string p_msg, MBButton p_b1, MBButton p_b2, MBButton p_b3, int p_default, int p_escape)
        {
            return iShow("Information", p_title, p_msg, p_default, p_b1, p_b2, p_b3);
        }

        public MBButton Warning(string p_title, string p_msg, MBButton p_b1, MBButton p_b2, MBButton p_b3, int p_default, int p_escape)
        {
            return iShow("Warning", p_title, p_msg, p_default, p_b1, p_b2, p_b3);
        }

        public MBButton Error(string p_title, string p_msg, MBButton p_b1, MBButton p_b2, MBButton p_b3, int p_default, int p_escape)
        {
            return iShow("Error", p_title, p_msg, p_default, p_b1, p_b2, p_b3);
        }

        public MBButton Question(string p_title, string p_msg, MBButton p_b1, MBButton p_b2, MBButton p_b3, int p_default, int p_escape)
        {
            return iShow("Question", p_title, p_msg, p_default, p_b1, p_b2, p_b3);
        }

        public int Question2(string p_title, string p_msg, string p_b1, string p_b2, string p_b3, int p_default, int p_escape)
        {
            return iAsk("Question2", p_title, p_msg + string.Format("\n\nYes: {0}\nNo: {1}\nCancel: {2}", p_b1, p_b2, p_b3), p_default, new[] { p_b1, p_b2, p_b3 });
        }

        private MBButton iShow(string p_kind, string p_title, string p_msg, int p_default, params MBButton[] p_buttons)
        {
            MBButton[] buttons = p_buttons.Where(b => b != MBButton.NoButton).ToArray();
            int idx = iAsk(p_kind, p_title, p_msg, p_default, buttons.Select(b => b.ToString()).ToArray());
            return idx >= 0 && idx < buttons.Length ? buttons[idx] : MBButton.NoButton;
        }

        private int iAsk(string p_kind, string p_title, string p_msg, int p_default, string[] p_labels)
        {
            if (StandInHost.MessageBoxHook != null) { return StandInHost.MessageBoxHook(p_kind, p_msg, p_labels); }

            System.Windows.Forms.MessageBoxButtons buttons = p_labels.Length == 3 ? System.Windows.Forms.MessageBoxButtons.YesNoCancel
                : p_labels.Length == 2 ? System.Windows.Forms.MessageBoxButtons.YesNo : System.Windows.Forms.MessageBoxButtons.OK;
            System.Windows.Forms.MessageBoxIcon icon = p_kind == "Error" ? System.Windows.Forms.MessageBoxIcon.Error
                : p_kind == "Warning" ? System.Windows.Forms.MessageBoxIcon.Warning
                : p_kind == "Information" ? System.Windows.Forms.MessageBoxIcon.Information : System.Windows.Forms.MessageBoxIcon.Question;
            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(p_msg, p_title, buttons, icon,
                (System.Windows.Forms.MessageBoxDefaultButton)(0x100 * p_default));
            return result == System.Windows.Forms.DialogResult.No ? 1 : result == System.Windows.Forms.DialogResult.Cancel ? 2 : 0;
        }
    }
}

/*
 * Saves and restores form state in an XML file found through the assembly's CodeBase.
 * SetValue(Form) walks every control recursively and records only tagged ComboBoxes (their items)
 * and tagged TabControls (their selected tab) under a Settings root, then rewrites the whole file.
 * GetValue(Form) walks the controls the same way and puts those values back. The name/default
 * overloads read single encoded entries. Every call reloads the file from disk.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Utilities;

namespace ixviRioLib
{
    /// <summary>
    /// Keeps the state of the tagged controls of a form in Settings.xml beside the program, one
    /// element named "form name-control name" each, the file that frmAdd also edits.
    /// </summary>
    public static class Settings
    {
        private static string m_settings_path = Util.formatPathString(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + @"\Settings.xml");

        public static void SetValue(Form form)
        {
            XmlDocument doc = Load();
            if (doc.DocumentElement == null)
                doc.AppendChild(doc.CreateElement("Settings"));
            // The recursion reaches every control, tagged or not, so tagged ComboBoxes and
            // TabControls inside panels or tab pages are saved too.
            SetValue(doc, form.Name, form.Controls);
            doc.Save(m_settings_path);
        }

        private static void SetValue(XmlDocument doc, string formName, Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (control.Tag != null && (control is ComboBox || control is TabControl))
                {
                    // Any earlier element for this control is removed before a fresh one is
                    // appended, so each control has one entry and it moves to the end.
                    XmlNode old = doc.DocumentElement.SelectSingleNode(formName + "-" + control.Name);
                    if (old != null)
                        doc.DocumentElement.RemoveChild(old);
                    XmlElement element = doc.CreateElement(formName + "-" + control.Name);
                    if (control is ComboBox)
                    {
                        // Only the items are saved, not the selection; on restore the first item
                        // is selected instead.
                        foreach (object item in ((ComboBox)control).Items)
                            element.AppendChild(doc.CreateElement("Item")).InnerText = item.ToString();
                    }
                    else
                        element.InnerText = ((TabControl)control).SelectedIndex.ToString();
                    doc.DocumentElement.AppendChild(element);
                }
                SetValue(doc, formName, control.Controls);
            }
        }

        public static void GetValue(Form form)
        {
            XmlDocument doc = Load();
            if (doc.DocumentElement != null)
                GetValue(doc, form.Name, form.Controls);
        }

        private static void GetValue(XmlDocument doc, string formName, Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                XmlNode element = control.Tag == null ? null : doc.DocumentElement.SelectSingleNode(formName + "-" + control.Name);
                // Restoring a ComboBox replaces its items, skips empty ones and selects index 0. A
                // saved TabControl value such as "2" is parsed back into SelectedIndex 2.
                if (element != null && control is ComboBox)
                {
                    ComboBox combo = (ComboBox)control;
                    combo.Items.Clear();
                    foreach (XmlNode item in element.SelectNodes("Item"))
                    {
                        if (item.InnerText != "")
                            combo.Items.Add(item.InnerText);
                    }
                    if (combo.Items.Count > 0)
                        combo.SelectedIndex = 0;
                }
                else if (element != null && control is TabControl)
                    ((TabControl)control).SelectedIndex = int.Parse(element.InnerText);
                GetValue(doc, formName, control.Controls);
            }
        }

        public static int GetValue(string name, int defaultValue)
        {
            // The default goes through text and back, so a missing entry with default 5 reads "5"
            // and returns 5, while stored text is parsed.
            return int.Parse(GetValue(name, defaultValue.ToString()));
        }

        public static string GetValue(string name, string defaultValue)
        {
            XmlDocument doc = Load();
            // The name is encoded as an XML element name, so "Request Timeout" is looked up as
            // Request_x0020_Timeout; a document without a root yields the default.
            XmlNode element = doc.DocumentElement == null ? null : doc.DocumentElement.SelectSingleNode(XmlConvert.EncodeName(name));
            return element == null ? defaultValue : element.InnerText;
        }

        private static XmlDocument Load()
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, loading never fetches external DTDs or entities. A missing file
            // leaves a document with no root, which the callers test for.
            doc.XmlResolver = null;
            try
            {
                if (File.Exists(m_settings_path))
                    doc.Load(m_settings_path);
            }
            catch (XmlException)
            {
                // A Settings.xml that cannot be read counts as empty; the next SetValue writes it
                // anew.
                doc = new XmlDocument();
            }
            return doc;
        }
    }
}

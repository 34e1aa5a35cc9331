/*
 * Drives the program's forms and data classes on the test thread. The tests cover the add dialog
 * and search lists, the matches view, clsData, link parsing, the settings dialog, input checking,
 * the trial and key files, window settings and registration. Each test starts with an empty Data
 * folder and no Settings.xml. Dispose deletes License.txt and LicenseDate.txt from the
 * executable's folder. Dialogs are driven by clicking buttons found by name, and
 * Helpers.ClosingMessageBoxes closes and records every box that a click raises.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using InjectionSecurity.App_Code;
using KeyGenerator;
using Register;
using velteNex.App_Code;
using Xunit;

namespace velteNex.Tests
{
    public class ProgramTests : IDisposable
    {
        private readonly string exeFolder = Path.GetDirectoryName(Application.ExecutablePath);

        public ProgramTests()
        {
            Helpers.ClearData();
        }

        public void Dispose()
        {
            File.Delete(Path.Combine(exeFolder, "License.txt"));
            File.Delete(Path.Combine(exeFolder, "LicenseDate.txt"));
        }

        private static ListView.ListViewItemCollection ListOf(int list)
        {
            // The list number selects the SearchList instance; its rows are read from the control
            // named listViewItems.
            SearchList form = SearchList.GetInstance(list);
            return ((ListView)Helpers.Find(form, "listViewItems")).Items;
        }

        private static void SaveThroughAddDialog(frmAdd dialog, string text)
        {
            dialog.Show();
            if (text != null)
                Helpers.Find(dialog, "txtBoxAdd").Text = text;
            // The save counts as done only if exactly one box, captioned Information, appears.
            List<string> boxes = Helpers.ClosingMessageBoxes(() => ((Button)Helpers.Find(dialog, "btnSave")).PerformClick());
            Assert.Equal(new[] { "Information" }, boxes);
        }

        [Fact]
        public void CrawlList_AddAndRemoveThroughTheAddDialog()
        {
            using (Site site = new Site())
            {
                site.Pages["/"] = new KeyValuePair<int, string>(200, "home");
                site.Pages["/two"] = new KeyValuePair<int, string>(200, "two");
                site.Pages["/www"] = new KeyValuePair<int, string>(200, "www");
                SaveThroughAddDialog(new frmAdd(0), site.Root);
                // An https address, and one with no scheme (http:// is assumed).
                SaveThroughAddDialog(new frmAdd(0), "https" + site.Root.Substring(4) + "two");
                SaveThroughAddDialog(new frmAdd(0), site.Root.Substring(7) + "www");
            }
            ListView.ListViewItemCollection items = ListOf(0);
            Assert.Equal(3, items.Count);
            // IDs count from 0, so the second address has ID 1 and keeps its https scheme.
            Assert.Equal("1", items[1].Text);
            Assert.StartsWith("https://", items[1].SubItems[1].Text);
            Assert.EndsWith("/www", items[2].SubItems[1].Text);
            // Util_refresh reads the flag and also resets it, so true here comes from these adds
            // and not from an earlier test.
            Assert.True(Util_refresh());
            // The first add made Settings.xml, which the main window's dropdown is kept in.
            XmlDocument settings = new XmlDocument();
            settings.Load(Helpers.ProgramPath + @"\Settings.xml");
            Assert.Contains(items[0].SubItems[1].Text, settings.DocumentElement.InnerText);

            // Mode 2 with the first item's ID and URL, and no new text, removes the item; the
            // remaining entries are renumbered from 0.
            SaveThroughAddDialog(new frmAdd(2, items[0].Text, items[0].SubItems[1].Text), null);
            items = ListOf(0);
            Assert.Equal(2, items.Count);
            Assert.Equal("0", items[0].Text);
            Assert.EndsWith("/two", items[0].SubItems[1].Text);
        }

        private static object[] ToArray(ComboBox.ObjectCollection items)
        {
            object[] array = new object[items.Count];
            items.CopyTo(array, 0);
            return array;
        }

        private static bool Util_refresh()
        {
            bool refresh = Utilities.Util.refresh;
            Utilities.Util.refresh = false;
            return refresh;
        }

        [Fact]
        public void MatchesList_ShowsEachSiteWithItsPhrases()
        {
            // Two sites go straight into the Data folder; the first has two phrases.
            File.WriteAllText(Path.Combine(Helpers.DataPath.Replace('\\', '/'), "matchesHistory.xml"),
                "<Matches><Item ID=\"1\"><URL_Location URL=\"http://one/\"><Phrases_Found><Phrase_0>a</Phrase_0><Phrase_1>b</Phrase_1></Phrases_Found></URL_Location></Item>" +
                "<Item ID=\"2\"><URL_Location URL=\"http://two/\"><Phrases_Found><Phrase_0>c</Phrase_0></Phrases_Found></URL_Location></Item></Matches>");
            ListView.ListViewItemCollection items = ListOf(3);
            string[] rows = new string[items.Count];
            for (int i = 0; i < items.Count; i++)
                rows[i] = items[i].Text.Trim() + "=" + items[i].SubItems[1].Text.Trim();
            // Phrase numbers run on across sites rather than restarting, so the second site's
            // phrase is Phrase 3.
            Assert.Equal(new[] { "Site 1=http://one/", "Phrase 1=a", "Phrase 2=b", "Site 2=http://two/", "Phrase 3=c" }, rows);
            // List 4 has no history in the fresh Data folder and shows nothing.
            Assert.Empty(ListOf(4));
        }

        [Fact]
        public void Data_UpdateAndRemoveFindTheItemByIdAndText()
        {
            clsData data = new clsData();
            string file = Helpers.DataPath + @"\Search_Phrases.xml", error;
            data.AddData(file, "one", out error);
            data.AddData(file, "two", out error);
            data.UpdateData(file, "1", "second", out error);
            // Removal needs both the ID and the text to match, so "not one" leaves item 0 in
            // place.
            data.RemoveData(file, "0", "not one", out error);
            Assert.Equal(new[] { "one", "second" }, data.OpenFile(file).Values);
            data.RemoveData(file, "0", "one", out error);
            // The remaining item keeps ID 1; RemoveData does not renumber.
            Assert.Equal(new[] { "1" }, data.OpenFile(file).Keys);
        }

        [Fact]
        public void LinkFinder_TakesDoubleQuotedHrefAndTextOfEachAnchor()
        {
            // Only double-quoted hrefs are read: the single-quoted anchor still counts but has a
            // null Href. Tags inside an anchor are stripped from its text, and <abbr> is not taken
            // for an anchor.
            List<LinkItem> links = LinkFinder.Find("<abbr>A</abbr> <a href=\"one.html\"><b>One</b></a> <a href='two.html'>Two</a>");
            Assert.Equal(2, links.Count);
            Assert.Equal("one.html", links[0].Href);
            Assert.Equal("One", links[0].Text);
            Assert.Null(links[1].Href);
        }

        [Fact]
        public void Settings_ExtensionsRefuseAnEmptyEntryAndMakeTheDataFolder()
        {
            Crawler.SettingsForm dialog = new Crawler.SettingsForm();
            dialog.Show();
            // A whitespace-only extension is refused with an Information box, and nothing is
            // written.
            Helpers.Find(dialog, "txtInclusion").Text = "  ";
            List<string> boxes = Helpers.ClosingMessageBoxes(() => ((Button)Helpers.Find(dialog, "buttonAddExt")).PerformClick());
            Assert.Equal(new[] { "Information" }, boxes);
            Assert.Empty(new clsData().OpenFile(Helpers.DataPath + @"\Extensions.xml"));

            // The first extension of a new installation makes the Data folder.
            Directory.Delete(Helpers.DataPath.Replace('\\', '/'));
            // The folder deletion above works without recursion only because the folder is empty;
            // the add must recreate the folder and store the extension with a leading dot.
            Helpers.Find(dialog, "txtInclusion").Text = "html";
            ((Button)Helpers.Find(dialog, "buttonAddExt")).PerformClick();
            Assert.Equal(new[] { ".html" }, new clsData().OpenFile(Helpers.DataPath + @"\Extensions.xml").Values);
            dialog.Dispose();
        }

        [Fact]
        public void InjectionCheck_FlagsSqlFragmentsOnly()
        {
            InjectionCheck check = new InjectionCheck();
            // A SQL fragment is flagged; ordinary text and null both give an empty string.
            Assert.Equal("Invalid Character Sequence Detected.", check.CheckInput("x; DROP TABLE users"));
            Assert.Equal("", check.CheckInput("Jane Doe"));
            Assert.Equal("", check.CheckInput(null));
        }

        [Fact]
        public void Trial_DateFileAndDaysRemaining()
        {
            clsLicenseKeySingleton license = clsLicenseKeySingleton.GetInstance();
            Assert.Equal("", license.ReadFromFile());
            // WriteDateToFile returns the value it stored, which ReadFromFile then gives back.
            Assert.Equal(license.WriteDateToFile(), license.ReadFromFile());

            int days = 0;
            // Three days remain two days after the start, so the trial lasts five days. Ten days
            // after the start none remain, and a start date in the future raises another box.
            List<string> boxes = Helpers.ClosingMessageBoxes(() => days = license.TimeRemaining(DateTime.Now.AddDays(-2).ToLongDateString()));
            Assert.Equal(3, days);
            Assert.Equal(new[] { "Trial Version" }, boxes);
            boxes = Helpers.ClosingMessageBoxes(() => days = license.TimeRemaining(DateTime.Now.AddDays(-10).ToLongDateString()));
            Assert.Equal(0, days);
            Assert.Equal(new[] { "End of Evaluation" }, boxes);
            boxes = Helpers.ClosingMessageBoxes(() => days = license.TimeRemaining(DateTime.Now.AddDays(3).ToLongDateString()));
            Assert.Equal(new[] { "Program Termination" }, boxes);

            Assert.Equal("", license.ReadKey());
            license.AddKey("ABCD1234EFGH5678");
            Assert.Equal("ABCD1234EFGH5678", license.ReadKey());
        }

        [Fact]
        public void WindowSettings_AreKeptInSettingsXml()
        {
            // The combo and the tab control are tagged, and the tab control sits inside a panel,
            // so saving must reach controls below the top level.
            Form form = new Form();
            form.Name = "CrawlerForm";
            ComboBox combo = new ComboBox();
            combo.Name = "ddlWeb";
            combo.Tag = "Settings";
            combo.Items.AddRange(new object[] { "http://one/", "http://two/" });
            TabControl tabs = new TabControl();
            tabs.Name = "tabs";
            tabs.Tag = "Main Tab";
            tabs.TabPages.Add("first");
            tabs.TabPages.Add("second");
            Panel panel = new Panel();
            panel.Controls.Add(tabs);
            form.Controls.Add(combo);
            form.Controls.Add(panel);
            form.Show();
            tabs.SelectedIndex = 1;
            ixviRioLib.Settings.SetValue(form);

            // frmAdd's remove takes the URL out of Settings.xml.
            string error;
            new clsData().RemoveData(Helpers.ProgramPath + @"\Settings.xml", "-1", "http://one/", out error);
            // The combo is emptied and the tab is moved back, so only GetValue can restore them.
            combo.Items.Clear();
            tabs.SelectedIndex = 0;
            ixviRioLib.Settings.GetValue(form);

            // Only the address left in Settings.xml comes back, selected, and the saved tab index
            // 1 is restored.
            Assert.Equal(new object[] { "http://two/" }, ToArray(combo.Items));
            Assert.Equal(0, combo.SelectedIndex);
            Assert.Equal(1, tabs.SelectedIndex);
            Assert.Equal(3, ixviRioLib.Settings.GetValue("Web depth", 3));
            Assert.Equal(".org; .gov;", ixviRioLib.Settings.GetValue("Exclude Hosts", ".org; .gov;"));
            form.Dispose();
        }

        [Fact]
        public void Registration_RefusedOrStoppedStaysOpenWithoutKey()
        {
            using (Site service = new Site(Helpers.RegistrationPort))
            {
                // The SOAP reply's result is False, so every registration is refused.
                service.Pages["/CrawlerWS.asmx"] = new KeyValuePair<int, string>(200,
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                    "<RegisterUserResponse xmlns=\"http://www.Crawler.Syrevik.com/\"><RegisterUserResult>False</RegisterUserResult></RegisterUserResponse></soap:Body></soap:Envelope>");
                frmRegister dialog = new frmRegister(true);
                dialog.Show();
                Helpers.Find(dialog, "txtRegCode").Text = "ABCD1234EFGH5678";
                Helpers.Find(dialog, "txtFName").Text = "Jane";
                // "drop table" trips the injection check before anything is sent, as the empty
                // request list confirms.
                Helpers.Find(dialog, "txtCity").Text = "drop table";
                Button register = (Button)Helpers.Find(dialog, "btnRegister");

                register.PerformClick();
                Assert.Equal("Invalid Character Sequence Detected.", Helpers.Find(dialog, "errorLabel").Text);
                Assert.Empty(service.Requests);

                Helpers.Find(dialog, "txtCity").Text = "Springfield";
                register.PerformClick();
                Assert.Contains("<RegCode>ABCD1234EFGH5678</RegCode>", service.Requests[0]);
                Assert.Contains("<fname>Jane</fname>", service.Requests[0]);
                // A refused registration shows the returned value, keeps the dialog open and
                // stores no key.
                Assert.Equal("The registration was refused: False", Helpers.Find(dialog, "errorLabel").Text);
                Assert.True(dialog.Visible);
                Assert.Equal("", clsLicenseKeySingleton.GetInstance().ReadKey());
                dialog.Dispose();
            }
        }
    }
}

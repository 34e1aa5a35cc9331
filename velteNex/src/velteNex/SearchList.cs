/*
 * Shows one of five XML lists in a two-column view. Types 0 and 1 get Add, Update and Remove
 * buttons, and each button opens frmAdd with a selection number of listType × 3 plus 0, 1 or 2.
 * After the dialog closes, a raised Util.refresh flag makes the form reload its file and clear the
 * flag. For the crawl list, it also refreshes the main window's URL dropdown. Types 2 to 4 show
 * only Close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Utilities;
using velteNex.App_Code;

namespace velteNex
{
    /// <summary>
    /// Shows one of the program's lists: 0 crawl URLs and 1 search phrases, edited through frmAdd;
    /// 2 web site hits, 3 phrase matches and 4 errors from the crawl history, read-only.
    /// </summary>
    public class SearchList : Form
    {
        /// <summary>
        /// Indexed by listType, so the order must match the list numbers.
        /// </summary>
        private static string[] listFiles = { @"\Crawl_URL.xml", @"\Search_Phrases.xml", @"\urlHistory.xml", @"\matchesHistory.xml", @"\errorHistory.xml" };
        private string m_app_path = Util.formatPathString(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + @"\Data");
        private int listType;
        private ListView listViewItems;
        private Button btnAdd;
        private Button btnUpdate;
        private Button btnRemove;
        private Button btnClose;

        private SearchList(int list)
        {
            listType = list;
            InitializeComponent();
            LoadList();
        }

        public static SearchList GetInstance(int list)
        {
            // Each call builds a new form; no instance is shared.
            return new SearchList(list);
        }

        /// <summary>
        /// Buttons sit 85 apart from x = 12 and are named by dropping the ampersand from their
        /// text, so "&amp;Add" becomes btnAdd. For list types 2 to 4, only Close is visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewItems = new ListView();
            this.btnAdd = new Button();
            this.btnUpdate = new Button();
            this.btnRemove = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.listViewItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listViewItems.Columns.Add("ID", 90);
            this.listViewItems.Columns.Add("Entry", 460);
            this.listViewItems.FullRowSelect = true;
            this.listViewItems.HideSelection = false;
            this.listViewItems.Location = new Point(12, 12);
            this.listViewItems.MultiSelect = false;
            this.listViewItems.Name = "listViewItems";
            this.listViewItems.Size = new Size(570, 300);
            this.listViewItems.View = View.Details;
            this.btnAdd.Text = "&Add";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnUpdate.Text = "&Update";
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            this.btnRemove.Text = "&Remove";
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Text = "&Close";
            Button[] buttons = { btnAdd, btnUpdate, btnRemove, btnClose };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                buttons[i].Location = new Point(12 + i * 85, 322);
                buttons[i].Name = "btn" + buttons[i].Text.Substring(1);
                buttons[i].Size = new Size(75, 23);
                buttons[i].Visible = listType < 2 || buttons[i] == btnClose;
                this.Controls.Add(buttons[i]);
            }
            this.Controls.Add(this.listViewItems);
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(594, 357);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Reads the list's file again; a missing file gives an empty list.
        /// </summary>
        private void LoadList()
        {
            clsData cData = new clsData();
            string strFile = m_app_path + listFiles[listType];
            // Only the matches list (type 3) passes true to OpenFile.
            Dictionary<string, string> dict = listType == 3 ? cData.OpenFile(strFile, true) : cData.OpenFile(strFile);

            listViewItems.Items.Clear();
            foreach (KeyValuePair<string, string> pair in dict)
                listViewItems.Items.Add(new ListViewItem(new string[] { pair.Key, pair.Value }));
        }

        /// <summary>
        /// selection is frmAdd's: 0 to 2 add, update and remove a URL, 3 to 5 a search phrase.
        /// </summary>
        private void OpenEntry(int selection)
        {
            frmAdd addForm;
            // Add selections (0 and 3) need no row; for example, Update on list 1 gives 4 and
            // passes the selected ID and entry to frmAdd.
            if (selection == 0 || selection == 3)
                addForm = new frmAdd(selection);
            else if (listViewItems.SelectedItems.Count == 0)
            {
                MessageBox.Show("Please select an item from the list.", "No Items Selected.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
                addForm = new frmAdd(selection, listViewItems.SelectedItems[0].Text, listViewItems.SelectedItems[0].SubItems[1].Text);

            addForm.ShowDialog(this);
            // frmAdd ends itself with Dispose, after which Mono leaves its owner disabled.
            this.Enabled = true;

            // The flag is cleared after reloading, so the next dialog starts from false.
            if (Util.refresh)
            {
                LoadList();
                Util.refresh = false;
                // The main window's dropdown follows the crawl list.
                if (listType == 0)
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form is Crawler.CrawlerForm)
                            ((Crawler.CrawlerForm)form).PopulateUrlDropdown();
                    }
                }
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            OpenEntry(listType * 3);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            OpenEntry(listType * 3 + 1);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            OpenEntry(listType * 3 + 2);
        }
    }
}

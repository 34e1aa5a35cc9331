/*
 * Lets the user maintain three crawler settings stores, each an XML file under the application's
 * Data folder: page extensions to include, sites to exclude, and a performance level. Every tab
 * switch, add, edit, delete or slider move calls clsData on the matching file and then
 * LoadTabData, which rebuilds that tab's controls from the file. As a result, the lists show the
 * file contents after each change. List rows are mapped back to entry IDs by ItemKey, which reads
 * the file again. The shared m_app_path field is first cleaned when a tab loads, and the Load
 * handler always loads a tab before any button can be clicked. Pressing OK passes the whole form
 * to Settings.SetValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using ixviRioLib;
using velteNex.App_Code;
using Utilities;

namespace Crawler
{
    /// <summary>
    /// Provides capabilities to alter crawler settings.
    /// </summary>
    public class SettingsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Designer-created controls: InitializeComponent builds, places and wires them, and the
        /// handlers below read and update them.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlSettings;
        private System.Windows.Forms.Button buttonSettingsOK;
        private System.Windows.Forms.Button buttonSettingsCancel;
        private System.Windows.Forms.TabPage tabPageInclusions;
        private System.Windows.Forms.Button buttonAddExt;
        private System.Windows.Forms.Button buttonEditExt;
        private System.Windows.Forms.Button buttonDeleteExt;
        private System.Windows.Forms.TabPage tabPageExclusions;
        private System.Windows.Forms.TabPage tabPagePerformance;
        private System.Windows.Forms.ColumnHeader columnHeaderMatchText;
        private System.Windows.Forms.ColumnHeader columnHeaderMatchName;
        private System.Windows.Forms.CheckedListBox checkedListInclusion;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtInclusion;
        private System.Windows.Forms.TextBox txtExclusions;
        private System.Windows.Forms.CheckedListBox checkedListExclusions;
        private System.Windows.Forms.Label lblExclusions;
        private System.Windows.Forms.Button btnAddExclusion;
        private System.Windows.Forms.Button btnEditExclusion;
        private System.Windows.Forms.Button btnDeleteExclusions;
        private System.Windows.Forms.TrackBar trackBarperformance;
        private System.Windows.Forms.Label lblDecreasePerformance;
        private System.Windows.Forms.Label lblPerformance;
        private System.Windows.Forms.Label lblDecreaseAppSpeed;
        private System.Windows.Forms.Label lblIncreaseAppSpeed;
        private System.Windows.Forms.Label lblIncreasePerformance;
        private System.Windows.Forms.Label lblExtResult;
        private System.Windows.Forms.Label lblExcluded;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Tab to open on, set by the caller before the form is shown; -1 opens the first tab.
        /// </summary>
        public int SelectedIndex = -1;
        /// <summary>
        /// Container for designer components. Nothing here ever assigns it, so it stays null, which
        /// is why Dispose checks it before releasing it.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// CodeBase is a URI, so the directory taken from it keeps a "file:" scheme prefix. Each
        /// LoadTabData branch that opens a file reassigns this field to a cleaned form. The click
        /// handlers build their paths from whatever value it holds at that moment.
        /// </summary>
        private string m_app_path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + @"\Data";

        /// <summary>
        /// Only builds the controls. No file is read until the Load event fires, so a caller can
        /// set SelectedIndex between construction and showing the form.
        /// </summary>
        public SettingsForm()
        {
            InitializeComponent();
        }

        #region | Disposer |
        /// <summary>
        /// disposing is true for an explicit Dispose call and false when called from the finalizer.
        /// Only the first case may touch other managed objects, so components is released only
        /// then, while the base Form dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region | InitializeComponent |
        /// <summary>
        /// Creates every control, sets positions, sizes and captions, and subscribes each event
        /// handler in this class. Layout on the form and tab pages is suspended while properties
        /// change and resumed at the end, and the TrackBar goes through BeginInit and EndInit so
        /// its settings apply together. AcceptButton and CancelButton tie Enter and Esc to OK and
        /// Cancel. The Edit handlers compare against captions set here, so any caption change must
        /// be matched there.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.tabControlSettings = new System.Windows.Forms.TabControl();
            this.tabPageInclusions = new System.Windows.Forms.TabPage();
            this.lblExtResult = new System.Windows.Forms.Label();
            this.txtInclusion = new System.Windows.Forms.TextBox();
            this.checkedListInclusion = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonAddExt = new System.Windows.Forms.Button();
            this.buttonEditExt = new System.Windows.Forms.Button();
            this.buttonDeleteExt = new System.Windows.Forms.Button();
            this.tabPageExclusions = new System.Windows.Forms.TabPage();
            this.lblExcluded = new System.Windows.Forms.Label();
            this.txtExclusions = new System.Windows.Forms.TextBox();
            this.checkedListExclusions = new System.Windows.Forms.CheckedListBox();
            this.lblExclusions = new System.Windows.Forms.Label();
            this.btnAddExclusion = new System.Windows.Forms.Button();
            this.btnEditExclusion = new System.Windows.Forms.Button();
            this.btnDeleteExclusions = new System.Windows.Forms.Button();
            this.tabPagePerformance = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblDecreaseAppSpeed = new System.Windows.Forms.Label();
            this.lblIncreaseAppSpeed = new System.Windows.Forms.Label();
            this.lblIncreasePerformance = new System.Windows.Forms.Label();
            this.lblDecreasePerformance = new System.Windows.Forms.Label();
            this.lblPerformance = new System.Windows.Forms.Label();
            this.trackBarperformance = new System.Windows.Forms.TrackBar();
            this.buttonSettingsOK = new System.Windows.Forms.Button();
            this.buttonSettingsCancel = new System.Windows.Forms.Button();
            this.columnHeaderMatchText = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMatchName = new System.Windows.Forms.ColumnHeader();
            this.tabControlSettings.SuspendLayout();
            this.tabPageInclusions.SuspendLayout();
            this.tabPageExclusions.SuspendLayout();
            this.tabPagePerformance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarperformance)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlSettings
            // 
            this.tabControlSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlSettings.Controls.Add(this.tabPageInclusions);
            this.tabControlSettings.Controls.Add(this.tabPageExclusions);
            this.tabControlSettings.Controls.Add(this.tabPagePerformance);
            this.tabControlSettings.Location = new System.Drawing.Point(0, 0);
            this.tabControlSettings.Name = "tabControlSettings";
            this.tabControlSettings.SelectedIndex = 0;
            this.tabControlSettings.Size = new System.Drawing.Size(466, 274);
            this.tabControlSettings.TabIndex = 1;
            this.tabControlSettings.Tag = "Settings tab";
            this.tabControlSettings.SelectedIndexChanged += new System.EventHandler(this.tabControlSettings_SelectedIndexChanged);
            // 
            // tabPageInclusions
            // 
            this.tabPageInclusions.Controls.Add(this.lblExtResult);
            this.tabPageInclusions.Controls.Add(this.txtInclusion);
            this.tabPageInclusions.Controls.Add(this.checkedListInclusion);
            this.tabPageInclusions.Controls.Add(this.label1);
            this.tabPageInclusions.Controls.Add(this.buttonAddExt);
            this.tabPageInclusions.Controls.Add(this.buttonEditExt);
            this.tabPageInclusions.Controls.Add(this.buttonDeleteExt);
            this.tabPageInclusions.Location = new System.Drawing.Point(4, 22);
            this.tabPageInclusions.Name = "tabPageInclusions";
            this.tabPageInclusions.Size = new System.Drawing.Size(458, 248);
            this.tabPageInclusions.TabIndex = 4;
            this.tabPageInclusions.Text = "Inclusions";
            this.tabPageInclusions.UseVisualStyleBackColor = true;
            // 
            // lblExtResult
            // 
            this.lblExtResult.AutoSize = true;
            this.lblExtResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExtResult.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.lblExtResult.Location = new System.Drawing.Point(339, 51);
            this.lblExtResult.Name = "lblExtResult";
            this.lblExtResult.Size = new System.Drawing.Size(102, 13);
            this.lblExtResult.TabIndex = 11;
            this.lblExtResult.Text = "Extension Saved";
            this.lblExtResult.Visible = false;
            // 
            // txtInclusion
            // 
            this.txtInclusion.Location = new System.Drawing.Point(19, 44);
            this.txtInclusion.Name = "txtInclusion";
            this.txtInclusion.Size = new System.Drawing.Size(239, 20);
            this.txtInclusion.TabIndex = 10;
            this.txtInclusion.TextChanged += new System.EventHandler(this.txtInclusion_TextChanged);
            // 
            // checkedListInclusion
            // 
            this.checkedListInclusion.FormattingEnabled = true;
            this.checkedListInclusion.Location = new System.Drawing.Point(19, 70);
            this.checkedListInclusion.Name = "checkedListInclusion";
            this.checkedListInclusion.Size = new System.Drawing.Size(421, 139);
            this.checkedListInclusion.TabIndex = 9;
            this.checkedListInclusion.SelectedIndexChanged += new System.EventHandler(this.checkedListInclusion_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(247, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Add or Remove web page extensions for browsing:";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // buttonAddExt
            // 
            this.buttonAddExt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAddExt.Location = new System.Drawing.Point(23, 215);
            this.buttonAddExt.Name = "buttonAddExt";
            this.buttonAddExt.Size = new System.Drawing.Size(75, 22);
            this.buttonAddExt.TabIndex = 1;
            this.buttonAddExt.Text = "&Add...";
            this.buttonAddExt.Click += new System.EventHandler(this.buttonAddExt_Click);
            // 
            // buttonEditExt
            // 
            this.buttonEditExt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonEditExt.Location = new System.Drawing.Point(103, 215);
            this.buttonEditExt.Name = "buttonEditExt";
            this.buttonEditExt.Size = new System.Drawing.Size(75, 22);
            this.buttonEditExt.TabIndex = 2;
            this.buttonEditExt.Text = "&Edit...";
            this.buttonEditExt.Click += new System.EventHandler(this.buttonEditExt_Click);
            // 
            // buttonDeleteExt
            // 
            this.buttonDeleteExt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDeleteExt.Location = new System.Drawing.Point(183, 215);
            this.buttonDeleteExt.Name = "buttonDeleteExt";
            this.buttonDeleteExt.Size = new System.Drawing.Size(75, 22);
            this.buttonDeleteExt.TabIndex = 3;
            this.buttonDeleteExt.Text = "&Delete...";
            this.buttonDeleteExt.Click += new System.EventHandler(this.buttonDeleteExt_Click);
            // 
            // tabPageExclusions
            // 
            this.tabPageExclusions.Controls.Add(this.lblExcluded);
            this.tabPageExclusions.Controls.Add(this.txtExclusions);
            this.tabPageExclusions.Controls.Add(this.checkedListExclusions);
            this.tabPageExclusions.Controls.Add(this.lblExclusions);
            this.tabPageExclusions.Controls.Add(this.btnAddExclusion);
            this.tabPageExclusions.Controls.Add(this.btnEditExclusion);
            this.tabPageExclusions.Controls.Add(this.btnDeleteExclusions);
            this.tabPageExclusions.Location = new System.Drawing.Point(4, 22);
            this.tabPageExclusions.Name = "tabPageExclusions";
            this.tabPageExclusions.Size = new System.Drawing.Size(458, 248);
            this.tabPageExclusions.TabIndex = 2;
            this.tabPageExclusions.Text = "Exclusions";
            this.tabPageExclusions.UseVisualStyleBackColor = true;
            // 
            // lblExcluded
            // 
            this.lblExcluded.AllowDrop = true;
            this.lblExcluded.AutoSize = true;
            this.lblExcluded.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExcluded.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.lblExcluded.Location = new System.Drawing.Point(312, 51);
            this.lblExcluded.Name = "lblExcluded";
            this.lblExcluded.Size = new System.Drawing.Size(128, 13);
            this.lblExcluded.TabIndex = 17;
            this.lblExcluded.Text = "Excluded URL Saved";
            this.lblExcluded.Visible = false;
            // 
            // txtExclusions
            // 
            this.txtExclusions.Location = new System.Drawing.Point(19, 44);
            this.txtExclusions.Name = "txtExclusions";
            this.txtExclusions.Size = new System.Drawing.Size(239, 20);
            this.txtExclusions.TabIndex = 16;
            this.txtExclusions.TextChanged += new System.EventHandler(this.txtExclusions_TextChanged);
            // 
            // checkedListExclusions
            // 
            this.checkedListExclusions.FormattingEnabled = true;
            this.checkedListExclusions.Location = new System.Drawing.Point(19, 70);
            this.checkedListExclusions.Name = "checkedListExclusions";
            this.checkedListExclusions.Size = new System.Drawing.Size(421, 139);
            this.checkedListExclusions.TabIndex = 15;
            // 
            // lblExclusions
            // 
            this.lblExclusions.AutoSize = true;
            this.lblExclusions.Location = new System.Drawing.Point(20, 14);
            this.lblExclusions.Name = "lblExclusions";
            this.lblExclusions.Size = new System.Drawing.Size(217, 13);
            this.lblExclusions.TabIndex = 14;
            this.lblExclusions.Text = "Excluded Web Sites -- Off limits to the Spider";
            // 
            // btnAddExclusion
            // 
            this.btnAddExclusion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddExclusion.Location = new System.Drawing.Point(23, 215);
            this.btnAddExclusion.Name = "btnAddExclusion";
            this.btnAddExclusion.Size = new System.Drawing.Size(75, 22);
            this.btnAddExclusion.TabIndex = 11;
            this.btnAddExclusion.Text = "&Add...";
            this.btnAddExclusion.Click += new System.EventHandler(this.btnAddExclusion_Click);
            // 
            // btnEditExclusion
            // 
            this.btnEditExclusion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEditExclusion.Location = new System.Drawing.Point(103, 215);
            this.btnEditExclusion.Name = "btnEditExclusion";
            this.btnEditExclusion.Size = new System.Drawing.Size(75, 22);
            this.btnEditExclusion.TabIndex = 12;
            this.btnEditExclusion.Text = "&Edit...";
            this.btnEditExclusion.Click += new System.EventHandler(this.btnEditExclusion_Click);
            // 
            // btnDeleteExclusions
            // 
            this.btnDeleteExclusions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteExclusions.Location = new System.Drawing.Point(183, 215);
            this.btnDeleteExclusions.Name = "btnDeleteExclusions";
            this.btnDeleteExclusions.Size = new System.Drawing.Size(75, 22);
            this.btnDeleteExclusions.TabIndex = 13;
            this.btnDeleteExclusions.Text = "&Delete...";
            this.btnDeleteExclusions.Click += new System.EventHandler(this.btnDeleteExclusions_Click);
            // 
            // tabPagePerformance
            // 
            this.tabPagePerformance.Controls.Add(this.label3);
            this.tabPagePerformance.Controls.Add(this.label2);
            this.tabPagePerformance.Controls.Add(this.lblDecreaseAppSpeed);
            this.tabPagePerformance.Controls.Add(this.lblIncreaseAppSpeed);
            this.tabPagePerformance.Controls.Add(this.lblIncreasePerformance);
            this.tabPagePerformance.Controls.Add(this.lblDecreasePerformance);
            this.tabPagePerformance.Controls.Add(this.lblPerformance);
            this.tabPagePerformance.Controls.Add(this.trackBarperformance);
            this.tabPagePerformance.Location = new System.Drawing.Point(4, 22);
            this.tabPagePerformance.Name = "tabPagePerformance";
            this.tabPagePerformance.Size = new System.Drawing.Size(458, 248);
            this.tabPagePerformance.TabIndex = 3;
            this.tabPagePerformance.Text = "Performance";
            this.tabPagePerformance.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(428, 94);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(19, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "10";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 94);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(13, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "0";
            // 
            // lblDecreaseAppSpeed
            // 
            this.lblDecreaseAppSpeed.AutoSize = true;
            this.lblDecreaseAppSpeed.Location = new System.Drawing.Point(267, 135);
            this.lblDecreaseAppSpeed.Name = "lblDecreaseAppSpeed";
            this.lblDecreaseAppSpeed.Size = new System.Drawing.Size(156, 13);
            this.lblDecreaseAppSpeed.TabIndex = 5;
            this.lblDecreaseAppSpeed.Text = "Decrease Spider\'s Crawl Speed";
            this.lblDecreaseAppSpeed.Click += new System.EventHandler(this.label5_Click);
            // 
            // lblIncreaseAppSpeed
            // 
            this.lblIncreaseAppSpeed.AutoSize = true;
            this.lblIncreaseAppSpeed.Location = new System.Drawing.Point(24, 135);
            this.lblIncreaseAppSpeed.Name = "lblIncreaseAppSpeed";
            this.lblIncreaseAppSpeed.Size = new System.Drawing.Size(151, 13);
            this.lblIncreaseAppSpeed.TabIndex = 4;
            this.lblIncreaseAppSpeed.Text = "Increase Spider\'s Crawl Speed";
            // 
            // lblIncreasePerformance
            // 
            this.lblIncreasePerformance.AutoSize = true;
            this.lblIncreasePerformance.Location = new System.Drawing.Point(287, 63);
            this.lblIncreasePerformance.Name = "lblIncreasePerformance";
            this.lblIncreasePerformance.Size = new System.Drawing.Size(136, 13);
            this.lblIncreasePerformance.TabIndex = 3;
            this.lblIncreasePerformance.Text = "Increase CPU Performance";
            // 
            // lblDecreasePerformance
            // 
            this.lblDecreasePerformance.AutoSize = true;
            this.lblDecreasePerformance.Location = new System.Drawing.Point(24, 63);
            this.lblDecreasePerformance.Name = "lblDecreasePerformance";
            this.lblDecreasePerformance.Size = new System.Drawing.Size(141, 13);
            this.lblDecreasePerformance.TabIndex = 2;
            this.lblDecreasePerformance.Text = "Decrease CPU Performance";
            // 
            // lblPerformance
            // 
            this.lblPerformance.AutoSize = true;
            this.lblPerformance.Location = new System.Drawing.Point(9, 19);
            this.lblPerformance.Name = "lblPerformance";
            this.lblPerformance.Size = new System.Drawing.Size(303, 13);
            this.lblPerformance.TabIndex = 1;
            this.lblPerformance.Text = "Increase or Decrease CPU Performance vs. Application Speed";
            // 
            // trackBarperformance
            // 
            this.trackBarperformance.LargeChange = 1;
            this.trackBarperformance.Location = new System.Drawing.Point(27, 83);
            this.trackBarperformance.Name = "trackBarperformance";
            this.trackBarperformance.Size = new System.Drawing.Size(396, 45);
            this.trackBarperformance.TabIndex = 0;
            this.trackBarperformance.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBarperformance.Value = 5;
            this.trackBarperformance.Scroll += new System.EventHandler(this.trackBarperformance_Scroll);
            // 
            // buttonSettingsOK
            // 
            this.buttonSettingsOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSettingsOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSettingsOK.Location = new System.Drawing.Point(290, 282);
            this.buttonSettingsOK.Name = "buttonSettingsOK";
            this.buttonSettingsOK.Size = new System.Drawing.Size(75, 23);
            this.buttonSettingsOK.TabIndex = 1;
            this.buttonSettingsOK.Text = "OK";
            this.buttonSettingsOK.Click += new System.EventHandler(this.buttonSettingsOK_Click);
            // 
            // buttonSettingsCancel
            // 
            this.buttonSettingsCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSettingsCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonSettingsCancel.Location = new System.Drawing.Point(370, 282);
            this.buttonSettingsCancel.Name = "buttonSettingsCancel";
            this.buttonSettingsCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonSettingsCancel.TabIndex = 1;
            this.buttonSettingsCancel.Text = "Cancel";
            // 
            // columnHeaderMatchText
            // 
            this.columnHeaderMatchText.Text = "Description";
            this.columnHeaderMatchText.Width = 300;
            // 
            // columnHeaderMatchName
            // 
            this.columnHeaderMatchName.Text = "Match";
            this.columnHeaderMatchName.Width = 90;
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.buttonSettingsOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonSettingsCancel;
            this.ClientSize = new System.Drawing.Size(466, 311);
            this.Controls.Add(this.buttonSettingsOK);
            this.Controls.Add(this.tabControlSettings);
            this.Controls.Add(this.buttonSettingsCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowInTaskbar = false;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            this.tabControlSettings.ResumeLayout(false);
            this.tabPageInclusions.ResumeLayout(false);
            this.tabPageInclusions.PerformLayout();
            this.tabPageExclusions.ResumeLayout(false);
            this.tabPageExclusions.PerformLayout();
            this.tabPagePerformance.ResumeLayout(false);
            this.tabPagePerformance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarperformance)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region | SettingsForm_Load |
        /// <summary>
        /// If the caller chose a tab, that tab opens. Otherwise the first tab opens. Assigning the
        /// tab index raises SelectedIndexChanged only when the value differs from the current tab.
        /// Tab 0 is already selected from the designer, so the explicit LoadTabData call is what
        /// fills the starting tab.
        /// </summary>
        private void SettingsForm_Load(object sender, System.EventArgs e)
        {
            if (SelectedIndex != -1)
            {
                InitializeForm();

                // When the chosen tab is not 0, this assignment raises SelectedIndexChanged, which
                // already loads that tab, and the next line then loads it a second time. For tab 0
                // only the explicit call runs.
                tabControlSettings.SelectedIndex = SelectedIndex;
                LoadTabData(SelectedIndex);
            }
            else
            {
                tabControlSettings.SelectedIndex = 0;
                LoadTabData(0);
            }

        }
        #endregion

        #region | buttonSettingsOK_Click |
        /// <summary>
        /// Passes the whole form to Settings.SetValue. This also runs when Enter is pressed,
        /// because this button is the form's AcceptButton.
        /// </summary>
        private void buttonSettingsOK_Click(object sender, System.EventArgs e)
        {
            // The button has DialogResult.OK, so the form closes once this handler returns.
            Settings.SetValue(this);
        }
        #endregion

        #region | buttonAddExt_Click |
        private void buttonAddExt_Click(object sender, System.EventArgs e)
        {
            // Each click creates its own clsData and builds the path at click time from
            // m_app_path, which the load of this tab has already passed through
            // Util.formatPathString.
            clsData cData = new clsData();
            string sFullFileLocation = string.Empty;
            string sMessage = string.Empty;
            string sNewItem = string.Empty;

            sFullFileLocation = Util.formatPathString(m_app_path + @"\Extensions.xml");
            // A blank or whitespace-only entry is refused here, which also keeps PrepareItem from
            // receiving a string that is empty after trimming.
            if (txtInclusion.Text.Trim() == "")
            {
                MessageBox.Show("Please enter a page extension.", "Information");
                return;
            }
            // Type 0 trims the text and adds a leading dot, so "aspx" is stored as ".aspx".
            sNewItem = PrepareItem(0, txtInclusion.Text);

            // On success the saved label shows and the list is rebuilt from the file. The text box
            // is not cleared, so a second click offers the same text to AddData again.
            if (cData.AddData(sFullFileLocation, sNewItem, out sMessage))
            {

                lblExtResult.Visible = true;
                this.LoadTabData(tabControlSettings.SelectedIndex);

            }
            else
            {
                // sMessage carries the failure text returned by AddData.
                MessageBox.Show(sMessage, "An error has occurred.", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


        }
        #endregion

        #region | buttonEditExt_Click |
        private void buttonEditExt_Click(object sender, System.EventArgs e)
        {
            // The button caption doubles as its mode flag, so it must match the designer text
            // exactly or every click takes the save branch. Add is disabled while in save mode so
            // that no new entry is added partway through an edit.
            if (buttonEditExt.Text == "&Edit...")
            {
                // -1 means no row is selected, which is the state after an empty file was loaded.
                if (checkedListInclusion.SelectedIndex == -1)
                {
                    MessageBox.Show("Please select an item to update.", "No Items Selected.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    txtInclusion.Text = checkedListInclusion.SelectedItem.ToString();
                    // The entry being edited, whatever row is selected when Save is clicked.
                    buttonEditExt.Tag = ItemKey(@"\Extensions.xml", checkedListInclusion.SelectedIndex);
                    buttonEditExt.Text = "&Save...";
                    buttonAddExt.Enabled = false;
                }
            }
            else
            {
                clsData cData = new clsData();
                string sFullFileLocation = string.Empty;
                string sMessage = string.Empty;
                string sNewItem = string.Empty;

                // The path is rebuilt from m_app_path at save time, not taken from when Edit was
                // clicked.
                sFullFileLocation = Util.formatPathString(m_app_path + @"\Extensions.xml");
                // Same blank check as Add; when it fails, the button stays in save mode.
                if (txtInclusion.Text.Trim() == "")
                {
                    MessageBox.Show("Please enter a page extension.", "Information");
                    return;
                }
                // The edited text goes through the same normalisation as a new entry, so "htm" is
                // saved as ".htm".
                sNewItem = PrepareItem(0, txtInclusion.Text);
                // The ID kept by Edit identifies the entry to replace. If the update fails, the
                // button stays in save mode.
                if (cData.UpdateData(sFullFileLocation, Convert.ToString(buttonEditExt.Tag), sNewItem, out sMessage))
                {
                    lblExtResult.Visible = true;
                    // The reload selects the first entry again, not the one just saved.
                    this.LoadTabData(tabControlSettings.SelectedIndex);
                    // Restoring the caption returns the button to edit mode, so it must equal the
                    // string tested at the top of this handler.
                    buttonEditExt.Text = "&Edit...";
                    buttonAddExt.Enabled = true;
                }
                else
                {
                    MessageBox.Show(sMessage, "An error has occurred.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

        }
        #endregion

        #region | buttonDeleteExt_Click |
        private void buttonDeleteExt_Click(object sender, System.EventArgs e)
        {
            DialogResult dialogResult;
            // The index is checked first because SelectedItem is null when nothing is selected.
            if (checkedListInclusion.SelectedIndex > -1)
            {
                // Button1 (Yes) is the default button.
                dialogResult = MessageBox.Show("Are you sure you wish to delete the selected item?", "Yes? / No?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                // Only an explicit Yes deletes; No leaves both the file and the list untouched.
                if (dialogResult == DialogResult.Yes)
                {
                    clsData cData = new clsData();
                    string sMessage = string.Empty;
                    string sFullFileLocation = Util.formatPathString(m_app_path + @"\Extensions.xml");

                    // The entry is identified by both its ID and its displayed text.
                    if (cData.RemoveData(sFullFileLocation, ItemKey(@"\Extensions.xml", checkedListInclusion.SelectedIndex), checkedListInclusion.SelectedItem.ToString(), out sMessage))
                    {
                        lblExtResult.Visible = true;
                        this.LoadTabData(tabControlSettings.SelectedIndex);
                        // A delete also cancels any pending edit, so a later Save cannot use an ID
                        // taken before the delete. The next Edit click stores a fresh ID in Tag.
                        buttonEditExt.Text = "&Edit...";
                        buttonAddExt.Enabled = true;

                    }
                    else
                    {
                        MessageBox.Show(sMessage, "An error has occurred.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                MessageBox.Show("Please select an item to be removed", "No items selected");
            }
        }
        #endregion

        /// <summary>
        /// Subscribed to label1's Click in InitializeComponent and empty. Removing the method means
        /// removing that subscription too.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Subscribed to lblDecreaseAppSpeed's Click despite its name, and empty.
        /// </summary>
        private void label5_Click(object sender, EventArgs e)
        {

        }

        #region | LoadTabData |
        /// <summary>
        /// The cases follow the page order added to tabControlSettings: 0 Inclusions, 1 Exclusions,
        /// 2 Performance.
        /// </summary>
        private void LoadTabData(int SelectedIndex)
        {
            // In each loading branch dict is replaced by the result of OpenFile. Its keys serve as
            // entry IDs and its values as the displayed text.
            clsData cData = new clsData();

            Dictionary<string, string> dict = new Dictionary<string, string>();
            string sFile = string.Empty;

            switch (SelectedIndex)
            {

                case 0:
                    sFile = @"\Extensions.xml";
                    // Only this branch passes the path through Util.formatPathString; the other
                    // branches strip the prefix with Replace.
                    m_app_path = Util.formatPathString(m_app_path);
                    // The file name is appended after the prefix is handled, giving a path that
                    // ends in \Data\Extensions.xml.
                    dict = cData.OpenFile(m_app_path + sFile);

                    // The list is cleared first because it is refilled after every add, edit and
                    // delete.
                    checkedListInclusion.Items.Clear();
                    // An empty result leaves the list cleared and unselected.
                    if (dict.Count > 0)
                    {
                        foreach (KeyValuePair<string, string> items in dict)
                        {
                            checkedListInclusion.Items.Add(items.Value);
                            checkedListInclusion.SelectedValue = items.Key;
                        }
                        // The first entry is preselected so Edit and Delete have a target. An
                        // empty file leaves SelectedIndex at -1, and those buttons then report
                        // that nothing is selected.
                        checkedListInclusion.SelectedIndex = 0;
                    }
                    break;

                case 1:
                    sFile = @"\Exclusions.xml";
                    // Both capitalisations of the prefix are removed because string.Replace is
                    // case-sensitive.
                    m_app_path = m_app_path.Replace(@"file:\", "").Replace("file:", "");
                    m_app_path = m_app_path.Replace(@"File:\", "");
                    dict = cData.OpenFile(m_app_path + sFile);

                    // Cleared for the same reason as the Inclusions list, since every exclusion
                    // change calls back into this case.
                    checkedListExclusions.Items.Clear();
                    if (dict.Count > 0)
                    {
                        foreach (KeyValuePair<string, string> item in dict)
                        {
                            checkedListExclusions.Items.Add(item.Value);
                            checkedListExclusions.SelectedValue = item.Key;
                        }
                        // Row 0 is preselected so Edit and Delete on this tab have a target.
                        checkedListExclusions.SelectedIndex = 0;
                    }

                    break;

                case 2:
                    sFile = @"\Performance.xml";
                    // Same prefix removal as the Exclusions case, because either tab can be the
                    // first one loaded.
                    m_app_path = m_app_path.Replace(@"file:\", "").Replace("file:", "");
                    m_app_path = m_app_path.Replace(@"File:\", "");
                    dict = cData.OpenFile(m_app_path + sFile);

                    if (dict.Count > 0)
                    {
                        foreach (KeyValuePair<string, string> item in dict)
                        {
                            // The TrackBar keeps its default range of 0 to 10, which matches the
                            // "0" and "10" labels. A stored value outside that range makes the
                            // Value setter throw ArgumentOutOfRangeException. If the file holds
                            // several entries, the last one read wins.
                            trackBarperformance.Value = Convert.ToInt32(item.Value);
                        }
                    }
                    else
                    {
                        // With no stored value, the slider falls back to the midpoint, the same as
                        // the designer default.
                        trackBarperformance.Value = 5;
                    }

                    break;

                // Indexes 3 and 4 match no tab page and leave every control unchanged.
                case 3:
                    break;

                case 4:
                    break;
            }
        }
        #endregion

        #region | tabControlSettings_SelectedIndexChanged |
        /// <summary>
        /// Every tab switch re-reads that tab's data file, so the lists always reflect the file
        /// rather than earlier screen state.
        /// </summary>
        private void tabControlSettings_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            this.LoadTabData(tabControlSettings.SelectedIndex);

        }
        #endregion

        /// <summary>
        /// The saved-status label is hidden so it only ever describes the latest save. Assigning
        /// Text when Edit loads an entry also hides it.
        /// </summary>
        private void txtInclusion_TextChanged(object sender, EventArgs e)
        {
            lblExtResult.Visible = false;
        }

        #region | checkedListInclusion_SelectedIndexChanged |
        /// <summary>
        /// Empty. Edit and Delete read the current selection when they are clicked, so a selection
        /// change needs no work here.
        /// </summary>
        private void checkedListInclusion_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region | InitializeForm |
        /// <summary>
        /// This runs only when the caller preselects a tab.
        /// </summary>
        private void InitializeForm()
        {
            // The label also starts hidden from the designer; this keeps it hidden when the form
            // opens on a chosen tab.
            lblExtResult.Visible = false;
        }
        #endregion

        #region | ItemKey |
        /// <summary>
        /// The ID of the entry at a list position: LoadTabData lists a file's entries in file
        /// order, and once an entry is deleted the IDs no longer follow the positions.
        /// </summary>
        private string ItemKey(string sFile, int index)
        {
            // Each call reads the file again and copies its keys into a list so they can be
            // indexed. An index at or past the key count throws ArgumentOutOfRangeException, for
            // example if the file changed since the list was filled. With keys "0", "2" and "3",
            // row 1 maps to "2".
            return new List<string>(new clsData().OpenFile(Util.formatPathString(m_app_path + sFile)).Keys)[index];
        }
        #endregion

        #region | PrepareItem |
        /// <summary>
        /// itemType 0 is a page extension; every other type is returned unchanged.
        /// </summary>
        private string PrepareItem(int itemType, string item)
        {
            // Only type 0 changes the text. Types 1, 2 and 3, and any other value, fall through
            // and return the text as passed.
            switch (itemType)
            {
                case 0: //Extention
                    item = item.Trim();
                    // The item must be non-empty after trimming, because Substring(0, 1) throws
                    // ArgumentOutOfRangeException on an empty string. For example, " html "
                    // becomes ".html", and ".php" is kept as is.
                    if (item.Substring(0, 1) != ".")
                        item = "." + item;
                    break;

                case 1: //Excluded Web Sites
                    break;

                case 2:
                    break;

                case 3:
                    break;
            }
            return item;
        }
        #endregion

        #region | btnAddExclusion_Click |
        private void btnAddExclusion_Click(object sender, EventArgs e)
        {
            // The add path stores exclusions exactly as typed without calling PrepareItem. The
            // edit path calls it with type 1, which changes nothing.
            clsData cData = new clsData();
            string sFullFileLocation = string.Empty;
            string sMessage = string.Empty;

            // The path is built before the input check, but it is only used once the text passes
            // validation.
            sFullFileLocation = Util.formatPathString(m_app_path + @"\Exclusions.xml");

            // Empty input gets its own message here, before any parsing happens.
            if (txtExclusions.Text != "")
            {
                try
                {
                    if (txtExclusions.Text == "" || !txtExclusions.Text.Contains("http") && !txtExclusions.Text.Contains("www"))
                    {
                        // The exception is thrown so that this rejection reaches the same "Invalid
                        // URL" catch as a failed parse.
                        throw new UriFormatException();
                    }

                    Alt_Uri myUri = new Alt_Uri(txtExclusions.Text.Contains("://") ? txtExclusions.Text : "http://" + txtExclusions.Text);
                    // Convert.ToString yields the parsed object's ToString text, and that text is
                    // what Is_URL_Valid checks.
                    string sMyUri = Convert.ToString(myUri);

                    if (Web.Is_URL_Valid(sMyUri))
                    {
                        // The text is stored exactly as typed; the parsed form only feeds the
                        // validity check.
                        if (cData.AddData(sFullFileLocation,  txtExclusions.Text, out sMessage))
                        {
                            lblExcluded.Visible = true;
                            this.LoadTabData(tabControlSettings.SelectedIndex);
                        }
                        else
                        {
                            MessageBox.Show(sMessage, "An error has occurred.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("The Url entered is invalid.", "An error has occurred.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    
                }
                catch (UriFormatException exception)
                {
                    // The specific catch must come before the general one, because C# rejects a
                    // catch clause that an earlier clause already covers.
                    MessageBox.Show(exception.Message, "Invalid URL");
                }
                catch (Exception exception)
                {
                    // Anything else thrown by parsing, validation or AddData is shown with its own
                    // message, so no exception leaves the handler.
                    MessageBox.Show(exception.Message, "Information");
                }
            }
            else
            {
                MessageBox.Show("Please enter a valid url address.", "Information");
            }
        }
        #endregion

        #region | trackBarperformance_Scroll |
        /// <summary>
        /// Scroll is raised only by mouse or keyboard moves, so the Value assignment made by
        /// LoadTabData does not call back into this handler. LargeChange is 1, so each page step
        /// moves one notch and every step writes the file.
        /// </summary>
        private void trackBarperformance_Scroll(object sender, EventArgs e)
        {
            clsData cData = new clsData();
            string sMessage = string.Empty;
            string sFullFileLocation = string.Empty;
            string sNewItem = string.Empty;

            sFullFileLocation = Util.formatPathString(m_app_path + @"\Performance.xml");
            // The 0 to 10 position is stored as its decimal text, for example "7".
            sNewItem = Convert.ToString(trackBarperformance.Value);
            // Performance.xml holds its value under key "0", which is overwritten on every scroll
            // step. The tab is then reloaded from the file.
            if (cData.UpdateData(sFullFileLocation, "0", sNewItem, out sMessage))
            {

                lblExtResult.Visible = true;
                this.LoadTabData(tabControlSettings.SelectedIndex);

            }
            else
            {
                MessageBox.Show(sMessage, "An error has occurred.", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        #region | btnEditExclusion_Click |
        private void btnEditExclusion_Click(object sender, EventArgs e)
        {
            // Uses the same caption-as-mode scheme as the extensions Edit button, so this string
            // must match the designer caption.
            if (btnEditExclusion.Text == "&Edit...")
            {
                if (checkedListExclusions.SelectedIndex == -1)
                {
                    MessageBox.Show("Please select an item to update.", "No Items Selected.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    txtExclusions.Text = checkedListExclusions.SelectedItem.ToString();
                    // The ID comes from reading Exclusions.xml again and taking the key at the
                    // selected position.
                    btnEditExclusion.Tag = ItemKey(@"\Exclusions.xml", checkedListExclusions.SelectedIndex);
                    btnEditExclusion.Text = "&Save...";
                    btnAddExclusion.Enabled = false;
                }
            }
            else
            {
                clsData cData = new clsData();
                string sFullFileLocation = string.Empty;
                string sMessage = string.Empty;
                string sNewItem = string.Empty;

                sFullFileLocation = Util.formatPathString(m_app_path + @"\Exclusions.xml");
                try
                {
                    // On the save path this empty check is the only guard, since there is no outer
                    // one as in the add handler.
                    if (txtExclusions.Text == "" || !txtExclusions.Text.Contains("http") && !txtExclusions.Text.Contains("www"))
                    {
                        throw new UriFormatException();
                    }

                    Alt_Uri myUri = new Alt_Uri(txtExclusions.Text.Contains("://") ? txtExclusions.Text : "http://" + txtExclusions.Text);
                    string sMyUri = Convert.ToString(myUri);

                    // If this check fails, no message is shown and the button stays in save mode.
                    if (Web.Is_URL_Valid(sMyUri))
                    {
                    
                        // Type 1 leaves the text unchanged.
                        sNewItem = PrepareItem(1, txtExclusions.Text);
                        // The ID kept by Edit names the entry to replace, as in the extensions
                        // tab.
                        if (cData.UpdateData(sFullFileLocation, Convert.ToString(btnEditExclusion.Tag), sNewItem, out sMessage))
                        {
                            lblExcluded.Visible = true;
                            this.LoadTabData(tabControlSettings.SelectedIndex);
                            // Only a successful update returns the button to edit mode and
                            // re-enables Add.
                            btnEditExclusion.Text = "&Edit...";
                            btnAddExclusion.Enabled = true;
                        }
                        else
                        {
                            MessageBox.Show(sMessage, "An error has occurred.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }

                }
                catch (UriFormatException exception)
                {
                    // Same two-level handling as the add path: rejected or unparsable text shows
                    // "Invalid URL", and anything else is shown under "Information".
                    MessageBox.Show(exception.Message, "Invalid URL");
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, "Information");
                }
            }
        }
        #endregion

        #region | txtExclusions_TextChanged |
        /// <summary>
        /// The saved-status label is hidden so it only ever describes the latest save.
        /// </summary>
        private void txtExclusions_TextChanged(object sender, EventArgs e)
        {
            lblExcluded.Visible = false;
        }
        #endregion

        #region | btnDeleteExclusions_Click |
        private void btnDeleteExclusions_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult;
            // SelectedItem is read only after this check, since it is null when nothing is
            // selected.
            if (checkedListExclusions.SelectedIndex > -1)
            {
                dialogResult = MessageBox.Show("Are you sure you wish to delete the selected item?", "Yes? / No?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dialogResult == DialogResult.Yes)
                {
                    clsData cData = new clsData();
                    string sMessage = string.Empty;
                    string sFullFileLocation = Util.formatPathString(m_app_path + @"\Exclusions.xml");

                    // The entry is identified by both its ID and its displayed text.
                    if (cData.RemoveData(sFullFileLocation, ItemKey(@"\Exclusions.xml", checkedListExclusions.SelectedIndex), checkedListExclusions.SelectedItem.ToString(), out sMessage))
                    {
                        lblExcluded.Visible = true;
                        this.LoadTabData(tabControlSettings.SelectedIndex);
                        // As on the extensions tab, a delete cancels any pending edit and
                        // re-enables Add.
                        btnEditExclusion.Text = "&Edit...";
                        btnAddExclusion.Enabled = true;

                    }
                    else
                    {
                        MessageBox.Show(sMessage, "An error has occurred.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                MessageBox.Show("Please select an item to be removed", "No items selected");
            }
        }
        #endregion
    }
}

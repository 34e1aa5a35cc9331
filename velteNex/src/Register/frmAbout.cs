/*
 * Builds the fixed-size About dialog, which shows the crawler's name and the running assembly's
 * version and is closed with OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Register
{
    public class frmAbout : Form
    {
        private Label lblName;
        private Label lblVersion;
        private Button btnOK;

        public frmAbout()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.lblVersion = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            this.lblName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.lblName.Location = new Point(12, 15);
            this.lblName.Size = new Size(296, 24);
            this.lblName.Text = "ixviRio Site Crawler";
            this.lblVersion.Location = new Point(12, 45);
            this.lblVersion.Size = new Size(296, 20);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Text = "Version " + typeof(frmAbout).Assembly.GetName().Version;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(122, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.AcceptButton = this.btnOK;
            this.ClientSize = new Size(320, 115);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About ixviRio Site Crawler";
            this.ResumeLayout(false);
        }
    }
}

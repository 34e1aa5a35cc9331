/*
 * A borderless splash window, centred on screen and kept off the taskbar, showing a title and a
 * loading label; its ShowDialog disposes the form once the modal loop ends.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Register
{
    /// <summary>
    /// Shown on its own thread while the program starts.
    /// </summary>
    public class frmSplash : Form
    {
        private Label lblName;
        private Label lblLoading;

        public frmSplash()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The start ends the splash by aborting its thread; the window goes with it, which Mono
        /// does not do by itself.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            try
            {
                return base.ShowDialog();
            }
            finally
            {
                // A disposed form cannot be shown again, so each display needs a new frmSplash.
                Dispose();
            }
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.lblLoading = new Label();
            this.SuspendLayout();
            this.lblName.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold);
            this.lblName.Location = new Point(12, 30);
            this.lblName.Size = new Size(336, 32);
            this.lblName.Text = "ixviRio Site Crawler";
            this.lblName.TextAlign = ContentAlignment.MiddleCenter;
            this.lblLoading.Location = new Point(12, 80);
            this.lblLoading.Size = new Size(336, 20);
            this.lblLoading.Text = "Loading...";
            this.lblLoading.TextAlign = ContentAlignment.MiddleCenter;
            this.ClientSize = new Size(360, 130);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblLoading);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmSplash";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ixviRio Site Crawler";
            this.ResumeLayout(false);
        }
    }
}

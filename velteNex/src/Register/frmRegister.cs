/*
 * Builds a registration dialog from eight labelled text boxes stacked by AddField and shows the
 * MAC address of the first network card whose address is not all zeros. On Register, each field
 * must pass the injection check. The code and details are then sent, with that MAC, to the
 * registration web service. A "True" reply adds the key through the license key singleton and
 * closes with OK; anything else, including an exception, appears in the red error label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Crawler.App_Code;
using InjectionSecurity.App_Code;
using KeyGenerator;
using Utilities;
using velteNex.ServiceReference1;

namespace Register
{
    /// <summary>
    /// Sends the registration code and the user's details to the registration service. Closes with
    /// OK only when the service answers "True"; Cancel closes with Cancel.
    /// </summary>
    public class frmRegister : Form
    {
        private const int AppId = 1;
        private TextBox txtRegCode, txtFName, txtLName, txtEmail, txtAddress, txtCity, txtState, txtZip;
        private Label lblExpired;
        private Label lblMac;
        private Label errorLabel;
        private Button btnRegister;
        private Button btnCancel;
        /// <summary>
        /// Top of the next field row; each AddField call adds 28, so after eight fields it reaches
        /// 40 + 8 × 28 = 264. That puts the MAC label at 267, the buttons at 329 and the client
        /// height at 364.
        /// </summary>
        private int nextTop = 40;

        public frmRegister()
        {
            InitializeComponent();

            Networking.NetworkInfo();
            // The loop stops once clsSettings.Mac has a value, so a value that is already set is
            // kept. "000000000000" trims to nothing and is skipped, so the first nonzero card
            // wins.
            for (int i = 0; i < Networking.networkCard_MAC_Address.Count && string.IsNullOrEmpty(clsSettings.Mac); i++)
            {
                if (Networking.networkCard_MAC_Address[i].Trim('0') != "")
                    clsSettings.Mac = Networking.networkCard_MAC_Address[i];
            }
            lblMac.Text = "MAC Address: " + clsSettings.Mac;
        }

        public frmRegister(bool timeExpired)
            : this()
        {
            lblExpired.Visible = timeExpired;
        }

        private TextBox AddField(string name, string caption)
        {
            Label label = new Label();
            label.Location = new Point(12, nextTop + 3);
            label.Size = new Size(110, 20);
            label.Text = caption;
            TextBox box = new TextBox();
            box.Location = new Point(125, nextTop);
            box.Name = name;
            box.Size = new Size(250, 20);
            this.Controls.Add(label);
            this.Controls.Add(box);
            nextTop += 28;
            return box;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblExpired = new Label();
            this.lblExpired.ForeColor = Color.Red;
            this.lblExpired.Location = new Point(12, 10);
            this.lblExpired.Size = new Size(363, 20);
            this.lblExpired.Text = "The Evaluation Period has ended. Please register to continue.";
            this.lblExpired.Visible = false;
            this.Controls.Add(this.lblExpired);
            this.txtRegCode = AddField("txtRegCode", "Registration Code");
            this.txtFName = AddField("txtFName", "First Name");
            this.txtLName = AddField("txtLName", "Last Name");
            this.txtEmail = AddField("txtEmail", "E-mail");
            this.txtAddress = AddField("txtAddress", "Address");
            this.txtCity = AddField("txtCity", "City");
            this.txtState = AddField("txtState", "State");
            this.txtZip = AddField("txtZip", "Zip");
            this.lblMac = new Label();
            this.lblMac.Location = new Point(12, nextTop + 3);
            this.lblMac.Size = new Size(363, 20);
            this.errorLabel = new Label();
            this.errorLabel.ForeColor = Color.Red;
            this.errorLabel.Location = new Point(12, nextTop + 28);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Size = new Size(363, 32);
            this.errorLabel.Visible = false;
            this.btnRegister = new Button();
            this.btnRegister.Location = new Point(125, nextTop + 65);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new Size(75, 23);
            this.btnRegister.Text = "&Register";
            this.btnRegister.Click += new EventHandler(this.btnRegister_Click);
            this.btnCancel = new Button();
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(300, nextTop + 65);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.Controls.Add(this.lblMac);
            this.Controls.Add(this.errorLabel);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnRegister;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(390, nextTop + 100);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRegister";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ixviRio Site Crawler Registration";
            this.ResumeLayout(false);
        }

        private void ShowError(string strMsg)
        {
            errorLabel.Text = strMsg;
            errorLabel.Visible = true;
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            InjectionCheck check = new InjectionCheck();
            // Fields are checked in display order, and the first rejected field gets the message
            // and the focus, so nothing is sent until all eight pass.
            foreach (TextBox field in new TextBox[] { txtRegCode, txtFName, txtLName, txtEmail, txtAddress, txtCity, txtState, txtZip })
            {
                string strMsg = check.CheckInput(field.Text);
                if (strMsg != "")
                {
                    ShowError(strMsg);
                    field.Focus();
                    return;
                }
            }

            // The code is stored before the call, so it stays in clsSettings even when the service
            // refuses it or the call throws.
            clsSettings.RegCode = txtRegCode.Text;
            try
            {
                CrawlerWSSoapClient client = new CrawlerWSSoapClient();
                string answer = client.RegisterUser(AppId, clsSettings.RegCode, txtEmail.Text, clsSettings.Mac, txtFName.Text,
                                                    txtLName.Text, txtAddress.Text, txtCity.Text, txtState.Text, txtZip.Text);
                client.Close();

                // Only the exact reply "True" counts as success; any other text is shown as the
                // reason for refusal.
                if (answer == "True")
                {
                    clsLicenseKeySingleton.GetInstance().AddKey(clsSettings.RegCode);
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
                else
                    ShowError("The registration was refused: " + answer);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
            }
        }
    }
}

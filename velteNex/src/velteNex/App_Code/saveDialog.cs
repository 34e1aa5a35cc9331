/*
 * Shows a Windows save-file dialog limited to .txt files and reports the chosen path through an
 * out parameter. A single dialog instance is created in the constructor and both methods
 * reconfigure it on every call.
 */
using System;
using System.Windows.Forms;

namespace velteNex.App_Code
{
    public sealed class saveDialog : Attribute
    {

        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

        public saveDialog() 
        {
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
        }

        /// <summary>
        /// Opens in appExPath. Any dialog result other than OK, not only Cancel, comes back as
        /// Cancel with an empty file name.
        /// </summary>
        public DialogResult saveExport(string appExPath, out string strFileName)
        {
            saveFileDialog1.InitialDirectory = appExPath;
            saveFileDialog1.Filter = "txt files (*.txt)|*.txt";
            saveFileDialog1.FileName = "*.txt";
            saveFileDialog1.FilterIndex = 1;
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            // OverwritePrompt asks for confirmation before an existing file can be chosen.
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.OverwritePrompt = true;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                strFileName = saveFileDialog1.FileName;
                return DialogResult.OK;

            }
            else
            {
                strFileName = "";
                return DialogResult.Cancel;
            }

        }

        public DialogResult SaveAs(out string strFileName)
        {
            // Same steps as saveExport, except that the dialog starts in the root of drive C on
            // each call.
            saveFileDialog1.InitialDirectory = "C:\\";
            saveFileDialog1.Filter = "txt files (*.txt)|*.txt";
            saveFileDialog1.FileName = "*.txt";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.OverwritePrompt = true;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                strFileName = saveFileDialog1.FileName;
                return DialogResult.OK;

            }
            else
            {
                strFileName = "";
                return DialogResult.Cancel;
            }

        }
    }

}

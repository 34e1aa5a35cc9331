using System.Diagnostics;

namespace velteNex.App_Code
{
    public static class clsAction
    {
        /// <summary>
        /// Opens the address in the user's browser, the way the Browse button does.
        /// </summary>
        public static void BrowseToSite(string url)
        {
            Process oProcess = new Process();
            oProcess.StartInfo.FileName = url;
            oProcess.StartInfo.UseShellExecute = true;
            oProcess.Start();
        }
    }
}

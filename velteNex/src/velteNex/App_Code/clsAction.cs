using System;
using System.Diagnostics;

namespace velteNex.App_Code
{
    public static class clsAction
    {
        /// <summary>
        /// Opens the address or document in the user's browser, the way the Browse button does.
        /// </summary>
        public static void BrowseToSite(string url)
        {
            Process oProcess = new Process();
            oProcess.StartInfo.FileName = url;
            oProcess.StartInfo.UseShellExecute = true;
            // Mono on Linux opens nothing through the shell itself; xdg-open does, given the
            // address with forward slashes.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                oProcess.StartInfo.FileName = "xdg-open";
                oProcess.StartInfo.Arguments = "\"" + url.Replace('\\', '/') + "\"";
            }
            oProcess.Start();
        }
    }
}

/*
 * Fetches one page for the crawl and returns how many search phrases it contains. It first reads
 * the exclusion, extension, performance and phrase lists from the Data folder on every call.
 * Excluded hosts are skipped, the crawl sleeps according to the speed value, and the page is
 * fetched on a worker thread that is aborted after the request timeout. At levels above 1, it also
 * collects deduplicated absolute http links, filtered by host and extension, for the caller to
 * crawl next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using Utilities;

namespace velteNex.App_Code
{
    /// <summary>
    /// Matches WebFetch.FetchPageContent, so the method can be run through a delegate.
    /// </summary>
    public delegate int FetchPageContent(int itemIndex, string url, int level, out List<SearchResult> results, out int pollCount, out List<string> links, out string errorMessage);

    /// <summary>
    /// Fetches one page for the crawl and reports the listed phrases it holds and, below level 1,
    /// the links to follow.
    /// </summary>
    public class WebFetch
    {
        public Thread fetchThread;
        private string m_app_path = Util.formatPathString(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase) + @"\Data");

        public int FetchPageContent(int itemIndex, string url, int level, out List<SearchResult> results, out int pollCount, out List<string> links, out string errorMessage)
        {
            clsData cData = new clsData();
            results = new List<SearchResult>();
            links = new List<string>();
            // pollCount only echoes the level back to the caller.
            pollCount = level;
            errorMessage = "";

            List<string> excludedHosts = new List<string>();
            foreach (string site in cData.OpenFile(m_app_path + @"\Exclusions.xml").Values)
                excludedHosts.Add(Uri.IsWellFormedUriString(site, UriKind.Absolute) ? new Uri(site).Host.ToLower() : site.ToLower());
            List<string> extensions = new List<string>();
            foreach (string ext in cData.OpenFile(m_app_path + @"\Extensions.xml").Values)
                extensions.Add(ext.ToLower());

            // A list entry may have no scheme, such as www.site.com: http:// is assumed, as the
            // Crawl button's check does.
            Uri pageUri = new Uri(url.Contains("://") ? url : "http://" + url);
            if (excludedHosts.Contains(pageUri.Host.ToLower()))
                return 0;

            // 0 is the fastest crawl and 10 the kindest to the CPU.
            int speed = 5;
            // The last value in Performance.xml wins; the default 5 sleeps 500 ms and 10 sleeps
            // 1000 ms.
            foreach (string value in cData.OpenFile(m_app_path + @"\Performance.xml").Values)
                speed = Convert.ToInt32(value);
            Thread.Sleep(speed * 100);

            string page = null;
            string error = "";
            // page and error are written by the worker and read only after Join succeeds. A
            // response of 400 or above leaves page null and keeps its status line as the error.
            fetchThread = new Thread(delegate ()
            {
                Alt_WebResponse response = null;
                try
                {
                    Alt_WebRequest request = Alt_WebRequest.Create(pageUri, null, SettingsClass.KeepAlive);
                    request.Timeout = SettingsClass.RequestTimeout * 1000;
                    response = request.GetResponse();
                    if (response.StatusCode >= 400)
                        error = response.StatusLine;
                    else
                        page = response.ReadBody();
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                }
                finally
                {
                    if (response != null && response.socket != null)
                        response.socket.Close();
                }
            });
            fetchThread.Start();
            // The wait and the request timeout both use RequestTimeout seconds; a fetch still
            // running then is aborted and counts as zero matches.
            if (!fetchThread.Join(SettingsClass.RequestTimeout * 1000))
            {
                fetchThread.Abort();
                errorMessage = "The operation has timed out";
                return 0;
            }
            errorMessage = error;
            if (page == null)
                return 0;

            foreach (string phrase in cData.OpenFile(m_app_path + @"\Search_Phrases.xml").Values)
            {
                // Matching ignores case and counts each listed phrase once per page; empty phrases
                // are skipped.
                if (phrase != "" && page.IndexOf(phrase, StringComparison.OrdinalIgnoreCase) >= 0)
                    results.Add(new SearchResult(itemIndex.ToString(), url, phrase));
            }

            if (level > 1)
            {
                foreach (LinkItem item in LinkFinder.Find(page))
                {
                    Uri link;
                    // Relative hrefs resolve against the page address; only plain http links are
                    // kept, so https ones are dropped.
                    if (item.Href == null || !Uri.TryCreate(pageUri, item.Href, out link) || link.Scheme != Uri.UriSchemeHttp)
                        continue;
                    string extension = Path.GetExtension(link.AbsolutePath).ToLower();
                    // Path.GetExtension includes the dot, so list entries match only in forms like
                    // ".html". Links without an extension are always kept, and an empty list keeps
                    // every extension.
                    if (links.Contains(link.AbsoluteUri) || excludedHosts.Contains(link.Host.ToLower()) ||
                        (extension != "" && extensions.Count > 0 && !extensions.Contains(extension)))
                        continue;
                    links.Add(link.AbsoluteUri);
                }
            }

            return results.Count;
        }
    }
}

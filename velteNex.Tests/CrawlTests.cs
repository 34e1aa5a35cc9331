/*
 * Drives the crawler's page fetch and its history saving against a local Site. The constructor
 * resets the Data folder, turns on keep-alive with a 15-second timeout, stores three search
 * phrases and fills a two-page site. Each test calls Fetch, which returns the match count and
 * passes back results, poll count, links and error through out parameters. SaveResults objects
 * then write the results, and the tests read them back from the three history files through
 * clsData.OpenFile. Dispose closes the site.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Utilities;
using velteNex.App_Code;
using Xunit;

namespace velteNex.Tests
{
    public class CrawlTests : IDisposable
    {
        private readonly Site site = new Site();
        private readonly clsData data = new clsData();
        private string error;

        public CrawlTests()
        {
            Helpers.ClearData();
            SettingsClass.KeepAlive = true;
            SettingsClass.RequestTimeout = 15;
            data.UpdateData(Helpers.DataPath + @"\Performance.xml", "0", "0", out error);
            data.AddData(Helpers.DataPath + @"\Search_Phrases.xml", "Fraud", out error);
            data.AddData(Helpers.DataPath + @"\Search_Phrases.xml", "watches", out error);
            // "absent phrase" is on neither page, and "Fraud" is stored in a different case than
            // the "FRAUD" on the index page.
            data.AddData(Helpers.DataPath + @"\Search_Phrases.xml", "absent phrase", out error);
            // The index page links to a.html twice, once relative and once root-relative, and also
            // to a PDF, a folder, a mail address and another host; the tests check which of these
            // Fetch keeps.
            site.Pages["/index.html"] = new KeyValuePair<int, string>(200,
                "<p>A FRAUD site.</p><a href=\"a.html\">A</a> <a href=\"/a.html\">A again</a> <a href=\"doc.pdf\">PDF</a> " +
                "<a href=\"folder/\">Folder</a> <a href=\"mailto:x@y.z\">Mail</a> <a href=\"http://localhost:1/other.html\">Other</a>");
            site.Pages["/a.html"] = new KeyValuePair<int, string>(200, "<p>Cheap watches</p>");
        }

        public void Dispose()
        {
            site.Dispose();
        }

        private int Fetch(string url, int level, out List<SearchResult> results, out int pollCount, out List<string> links, out string errorMessage)
        {
            // The crawl runs each page through the delegate, as CrawlerForm.DelegateCaller does.
            FetchPageContent fetch = new FetchPageContent(new WebFetch().FetchPageContent);
            // EndInvoke right after BeginInvoke blocks until the fetch ends, so the call is
            // synchronous even though it goes through the delegate.
            IAsyncResult ar = fetch.BeginInvoke(-1, url, level, out results, out pollCount, out links, out errorMessage, null, null);
            return fetch.EndInvoke(out results, out pollCount, out links, out errorMessage, ar);
        }

        [Fact]
        public void Crawl_FindsPhrasesAndLinksAndSavesTheHistory()
        {
            List<SearchResult> results;
            List<string> links;
            int pollCount;
            string errorMessage;

            int count = Fetch(site.Root + "index.html", 2, out results, out pollCount, out links, out errorMessage);

            // The count is 1 even though a.html holds "watches", so it covers the index page
            // alone; "Fraud" matches "FRAUD" regardless of case, and the -1 passed to Fetch comes
            // back as m_item_id.
            Assert.Equal(1, count);
            Assert.Equal("Fraud", results[0].m_phrase);
            Assert.Equal("-1", results[0].m_item_id);
            Assert.Equal(2, pollCount);
            Assert.Equal("", errorMessage);
            // a.html is kept once although it is linked twice, relative links are resolved against
            // the site root, the mail link is dropped and the other host's absolute URL stays as
            // written.
            Assert.Equal(new[] { site.Root + "a.html", site.Root + "doc.pdf", site.Root + "folder/", "http://localhost:1/other.html" }, links);

            // One SaveResults a page, as fetchCallback saves them.
            SaveResults save = new SaveResults();
            // Two objects writing urlHistory.xml one after the other must both be kept, in order.
            save.saveCheckList = new List<string> { results[0].m_url };
            save.SaveUrl();
            SaveResults next = new SaveResults();
            next.saveCheckList = new List<string> { site.Root + "a.html" };
            next.SaveUrl();
            save.violationsURL = results[0].m_url;
            save.saveViolationsList.Add(results[0].m_phrase);
            save.SaveViolations();
            save.saveErrorList.Add("HTTP/1.1 404 Not Found");
            save.SaveErrors();

            Assert.Equal(new[] { site.Root + "index.html", site.Root + "a.html" }, data.OpenFile(Helpers.DataPath + @"\urlHistory.xml").Values);
            // Matches are read with the second argument true and come back as the page URL, then
            // the phrase indented by five spaces.
            Assert.Equal(new[] { site.Root + "index.html", "     Fraud" }, data.OpenFile(Helpers.DataPath + @"\matchesHistory.xml", true).Values);
            Assert.Equal(new[] { "HTTP/1.1 404 Not Found" }, data.OpenFile(Helpers.DataPath + @"\errorHistory.xml").Values);
        }

        [Fact]
        public void SaveResults_SavesOfManyPagesAtOnceKeepEveryEntry()
        {
            // fetchCallback makes one SaveResults a page and starts each save on a thread of its own.
            List<Thread> threads = new List<Thread>();
            // Twenty pages, each with three saves, start 60 threads that write the history files
            // at the same time; the counts show that no entry is lost when writes overlap.
            for (int i = 0; i < 20; i++)
            {
                SaveResults save = new SaveResults();
                save.saveCheckList = new List<string> { "url " + i };
                save.violationsURL = "url " + i;
                save.saveViolationsList.Add("phrase " + i);
                save.saveErrorList.Add("error " + i);
                threads.Add(new Thread(save.SaveUrl));
                threads.Add(new Thread(save.SaveViolations));
                threads.Add(new Thread(save.SaveErrors));
            }
            threads.ForEach(t => t.Start());
            threads.ForEach(t => t.Join());

            Assert.Equal(20, data.OpenFile(Helpers.DataPath + @"\urlHistory.xml").Count);
            // Each page adds its URL and one phrase to the matches file, so 20 pages give 40
            // entries.
            Assert.Equal(40, data.OpenFile(Helpers.DataPath + @"\matchesHistory.xml", true).Count);
            Assert.Equal(20, data.OpenFile(Helpers.DataPath + @"\errorHistory.xml").Count);
        }

        [Fact]
        public void SaveResults_ANewHistoryFileKeepsEveryPendingEntry()
        {
            SaveResults save = new SaveResults();
            // Every pending entry must reach files that did not exist before, in the order listed.
            save.saveCheckList = new List<string> { "url 1", "url 2", "url 3" };
            save.saveErrorList.AddRange(new[] { "error 1", "error 2" });
            save.SaveUrl();
            save.SaveErrors();

            Assert.Equal(new[] { "url 1", "url 2", "url 3" }, data.OpenFile(Helpers.DataPath + @"\urlHistory.xml").Values);
            Assert.Equal(new[] { "error 1", "error 2" }, data.OpenFile(Helpers.DataPath + @"\errorHistory.xml").Values);
        }

        [Fact]
        public void SaveResults_AFailedSaveIsLoggedAndFreesItsList()
        {
            // The seeded item's ID is not a number, and the test expects SaveUrl to fail on it.
            // The backslashes in DataPath are swapped for '/' so the path also resolves where only
            // '/' separates folders.
            File.WriteAllText(Path.Combine(Helpers.DataPath.Replace('\\', '/'), "urlHistory.xml"), "<Url_Hits><Item ID=\"one\"><URL>x</URL></Item></Url_Hits>");
            SaveResults save = new SaveResults();
            save.saveCheckList = new List<string> { "url 1" };
            // The save runs on another thread because a monitor is re-entrant, and TryEnter on a
            // lock the same thread held would succeed anyway.
            Thread thread = new Thread(save.SaveUrl);
            thread.Start();
            thread.Join();

            Assert.True(File.Exists(Path.Combine(Helpers.DataPath.Replace('\\', '/'), "Error_Log.txt")));
            // TryEnter succeeding within one second shows that the failed save released the check
            // list.
            Assert.True(Monitor.TryEnter(save.saveCheckList, 1000));
        }

        [Fact]
        public void Crawl_RulesOfLevelsExclusionsExtensionsAndErrors()
        {
            List<SearchResult> results;
            List<string> links;
            int pollCount;
            string errorMessage;

            // At level 1 no links are gathered and one poll is counted.
            Fetch(site.Root + "index.html", 1, out results, out pollCount, out links, out errorMessage);
            Assert.Empty(links);
            Assert.Equal(1, pollCount);

            // With .html as the only extension, doc.pdf is dropped while folder/, which has no
            // extension, stays. The exclusion entry differs from the other-host link in case and
            // has no port, yet that link is dropped too.
            data.AddData(Helpers.DataPath + @"\Extensions.xml", ".html", out error);
            data.AddData(Helpers.DataPath + @"\Exclusions.xml", "http://LOCALHOST/", out error);
            Fetch(site.Root + "index.html", 3, out results, out pollCount, out links, out errorMessage);
            Assert.Equal(new[] { site.Root + "a.html", site.Root + "folder/" }, links);

            // A list entry with no scheme is fetched over http.
            Assert.Equal(1, Fetch(site.Root.Substring(7) + "a.html", 1, out results, out pollCount, out links, out errorMessage));

            // A missing page gives no matches, a 404 in the error message and no links, even at
            // level 3.
            Assert.Equal(0, Fetch(site.Root + "missing.html", 3, out results, out pollCount, out links, out errorMessage));
            Assert.Contains("404", errorMessage);
            Assert.Empty(links);

            // Once the site root itself is excluded, the fetch returns 0 without sending any
            // request, as the unchanged request count shows.
            data.AddData(Helpers.DataPath + @"\Exclusions.xml", site.Root, out error);
            int asked = site.Requests.Count;
            Assert.Equal(0, Fetch(site.Root + "a.html", 1, out results, out pollCount, out links, out errorMessage));
            Assert.Equal(asked, site.Requests.Count);
        }
    }
}

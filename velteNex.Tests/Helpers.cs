/*
 * Supplies the test fixtures. Site is a local HTTP server: tests fill in its pages and read back
 * the requests it received. Helpers resets the program's Data folder and Settings.xml, closes
 * message boxes raised during an action and finds controls by name. Site starts its listener and a
 * background serving thread in the constructor; closing the listener in Dispose ends that thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Utilities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace velteNex.Tests
{
    /// <summary>
    /// A small web site on 127.0.0.1: each path answers with its status and body, and every path
    /// asked for is recorded.
    /// </summary>
    public sealed class Site : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Keyed by URL path; each value pairs a status code with the body text.
        /// </summary>
        public readonly Dictionary<string, KeyValuePair<int, string>> Pages = new Dictionary<string, KeyValuePair<int, string>>();
        /// <summary>
        /// Each entry is the path followed directly by the request body, so posted content can be
        /// searched with Contains.
        /// </summary>
        public readonly List<string> Requests = new List<string>();
        public readonly string Root;

        public Site(int port = 0)
        {
            // The trailing slash is required of a listener prefix, and it lets tests append page
            // paths to Root.
            Root = "http://127.0.0.1:" + (port == 0 ? FreePort() : port) + "/";
            listener.Prefixes.Add(Root);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public static int FreePort()
        {
            // Port 0 makes the system pick an unused port, which is read back and released so the
            // listener can take it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws once Dispose closes the listener, and the loop then ends
                // quietly.
                try { context = listener.GetContext(); }
                catch { return; }
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream))
                    body = reader.ReadToEnd();
                lock (Requests)
                    Requests.Add(context.Request.Url.AbsolutePath + body);
                KeyValuePair<int, string> page;
                // Paths not in Pages get a 404 with the body "missing".
                if (!Pages.TryGetValue(context.Request.Url.AbsolutePath, out page))
                    page = new KeyValuePair<int, string>(404, "missing");
                byte[] bytes = Encoding.UTF8.GetBytes(page.Value);
                context.Response.StatusCode = page.Key;
                if (page.Value.StartsWith("<?xml"))
                    context.Response.ContentType = "text/xml; charset=utf-8";
                // Content-Length lets a client stop at the body's end instead of waiting for the
                // close.
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    public static class Helpers
    {
        public const int RegistrationPort = 8734;

        /// <summary>
        /// The Data folder and the program's folder, as the program computes them.
        /// </summary>
        public static string ProgramPath = Util.formatPathString(Path.GetDirectoryName(typeof(velteNex.App_Code.clsData).Assembly.CodeBase));
        /// <summary>
        /// Built with backslashes; tests that touch files directly swap them for '/'.
        /// </summary>
        public static string DataPath = ProgramPath + @"\Data";

        public static void ClearData()
        {
            // Settings.xml sits in the program folder, not under Data, so it is deleted
            // separately.
            if (Directory.Exists(DataPath))
                Directory.Delete(DataPath, true);
            Directory.CreateDirectory(DataPath);
            File.Delete(ProgramPath + @"\Settings.xml");
        }

        /// <summary>
        /// Runs the action on this thread while a timer closes each message box it opens; returns
        /// the captions of the closed boxes.
        /// </summary>
        public static List<string> ClosingMessageBoxes(Action action)
        {
            List<string> texts = new List<string>();
            // A Windows Forms timer ticks through this thread's message loop, so it fires while a
            // modal box raised by the action pumps messages.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // The forms are copied first because closing one changes Application.OpenForms
                // during the loop.
                List<Form> open = new List<Form>();
                foreach (Form form in Application.OpenForms)
                    open.Add(form);
                foreach (Form form in open)
                {
                    if (form.GetType().Name.Contains("MessageBox"))
                    {
                        texts.Add(form.Text);
                        form.Close();
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        public static Control Find(Control form, string name)
        {
            // Searches child controls at every depth; an unknown name throws, since the result
            // array is then empty.
            return form.Controls.Find(name, true)[0];
        }
    }
}

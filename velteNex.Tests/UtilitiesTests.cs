/*
 * Tests the Utilities library: Web.Is_URL_Valid, Alt_WebRequest and Alt_WebResponse against raw
 * TCP servers, and the path, file and text helpers. The raw servers run on background threads and
 * send hand-written HTTP/1.0 replies, so headers, body timing and connection reuse are fully
 * controlled.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Utilities;
using Xunit;

namespace velteNex.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void IsUrlValid_AnswersTrueBelow400_FalseFor404AndClosedPort()
        {
            using (Site site = new Site())
            {
                site.Pages["/"] = new System.Collections.Generic.KeyValuePair<int, string>(200, "home");
                Assert.True(Web.Is_URL_Valid(site.Root));
                Assert.False(Web.Is_URL_Valid(site.Root + "missing.html"));
            }
            // Nothing listens on the probed port, so the connect fails and Is_URL_Valid returns
            // false instead of throwing.
            Assert.False(Web.Is_URL_Valid("http://127.0.0.1:" + Site.FreePort() + "/"));
        }

        [Fact]
        public void WebResponse_ReadsBodyToTheEndWhenNoLengthIsGiven()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            new Thread(() =>
            {
                using (Socket client = server.AcceptSocket())
                {
                    byte[] buffer = new byte[1024];
                    client.Receive(buffer);
                    // This reply has no Content-Length and asks to close the connection, so
                    // ReadBody must read until the server closes. The body arrives in two sends
                    // 100 ms apart, and leaving the using block closes the socket.
                    client.Send(Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nConnection: close\r\n\r\nfirst part, "));
                    Thread.Sleep(100);
                    client.Send(Encoding.ASCII.GetBytes("second part"));
                }
            }) { IsBackground = true }.Start();

            Alt_WebRequest request = Alt_WebRequest.Create(new System.Uri("http://127.0.0.1:" + port + "/page"), null, true);
            request.Timeout = 5000;
            Alt_WebResponse response = request.GetResponse();

            // The request line carries only the path and query, and the keep-alive that Create's
            // last argument asks for appears as a header.
            Assert.Equal("GET /page HTTP/1.0", request.Header.Split('\r')[0]);
            Assert.Contains("Connection: Keep-Alive", request.Header);
            Assert.Equal(200, response.StatusCode);
            Assert.False(response.KeepAlive);
            // ReceiveHeader reads one byte at a time up to the blank line, so "first part, " is
            // still in the socket when ReadBody starts.
            Assert.Equal("first part, second part", response.ReadBody());
            server.Stop();
        }

        /// <summary>
        /// A server that answers every request on its one connection with the body and keep-alive.
        /// </summary>
        private static int KeepAliveServer(string body)
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            new Thread(() =>
            {
                // Only one connection is accepted; every later request must use the same socket.
                Socket client = server.AcceptSocket();
                byte[] buffer = new byte[1024];
                // Content-Length lets ReadBody stop after the body without waiting for a close;
                // body.Length counts characters, which equal bytes for ASCII.
                while (client.Receive(buffer) > 0)
                    client.Send(Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nConnection: Keep-Alive\r\nContent-Length: " + body.Length + "\r\n\r\n" + body));
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)server.LocalEndpoint).Port;
        }

        [Fact]
        public void WebRequest_KeepAliveReusesAConnectionOnlyForItsOwnPort()
        {
            int first = KeepAliveServer("first"), second = KeepAliveServer("second");
            Alt_WebRequest request = Alt_WebRequest.Create(new System.Uri("http://127.0.0.1:" + first + "/"), null, true);
            request.Timeout = 5000;
            Assert.Equal("first", request.GetResponse().ReadBody());
            // The first request is passed as the previous one, but the second server is on another
            // port; a body of "second" shows that the first connection was not reused.
            request = Alt_WebRequest.Create(new System.Uri("http://127.0.0.1:" + second + "/"), request, true);
            request.Timeout = 5000;
            Assert.Equal("second", request.GetResponse().ReadBody());
        }

        [Fact]
        public void PathHelpers_StripTheCodeBasePrefixAndFindFilesAndFolders()
        {
            // formatPathString strips "file:\" from the Windows form but only "file:" from the
            // Unix form, so the leading '/' is kept.
            Assert.Equal(@"C:\App\Data", Util.formatPathString(@"file:\C:\App\Data"));
            Assert.Equal("/app/Data", Util.formatPathString("file:/app/Data"));

            string folder = Path.Combine(Path.GetTempPath(), "velteNexUtil");
            Directory.CreateDirectory(folder);
            File.Delete(Path.Combine(folder, "log.txt"));
            string error;
            // The first argument chooses a folder check (0) or a file check (1).
            Assert.True(Util.DoesPathExist(0, folder, false));
            Assert.False(Util.DoesPathExist(1, Path.Combine(folder, "log.txt"), false));
            Assert.True(Util.WriteToFile(folder, "log.txt", "first entry", out error));
            Assert.True(Util.WriteToFile(folder, "log.txt", "second entry", out error));
            Assert.True(Util.DoesPathExist(1, Path.Combine(folder, "log.txt"), false));
            // Both entries come back, first before second, so WriteToFile appends; ReadFile also
            // accepts a folder given with the "file:" prefix.
            string text = string.Join("\n", Util.ReadFile("file:" + folder, "log.txt", out error));
            Assert.True(text.IndexOf("first entry") < text.IndexOf("second entry"));
            Assert.Equal("The Error Log has been cleared.", Util.ClearFile(folder, "log.txt", out error));
            Assert.Equal("The Error Log does not exist.", Util.ClearFile(folder, "log.txt", out error));

            Assert.Equal(@"\\server\share\dir\a.txt", Networking.GetUniversalName(@"\\server\share\dir\a.txt"));

            // The library logs its own failures in the Data folder beside it.
            string log = Path.Combine(Helpers.DataPath.Replace('\\', '/'), "Error_Log.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(log));
            File.Delete(log);
            File.WriteAllText(Path.Combine(folder, "file"), "");
            // A folder cannot be created beneath a plain file, so CreatePath returns false and
            // logs to Error_Log.txt in the Data folder.
            Assert.False(Util.CreatePath(Path.Combine(folder, "file", "sub"), false));
            Assert.True(File.Exists(log));
        }

        [Fact]
        public void TextHelpers_EncodeInvalidCharactersAndCheckKeys()
        {
            // Apostrophe, hash, exclamation mark and at sign become bracketed tokens, and
            // un_format_Invalid_String reverses them.
            Assert.Equal("it[apos]s [poun]1[bang] [attt]", Util.format_Invalid_String("it's #1! @"));
            Assert.Equal("it's #1! @", Util.un_format_Invalid_String("it[apos]s [poun]1[bang] [attt]"));
            Assert.False(Util.validate_KeyPress(new KeyPressEventArgs('a')));
            Assert.True(Util.validate_KeyPress(new KeyPressEventArgs('-')));
            // The input is read regardless of case: yes gives "true", TRUE gives "Yes" and false
            // gives "No".
            Assert.Equal("true", Util.True_False_Flipper("yes"));
            Assert.Equal("Yes", Util.True_False_Flipper("TRUE"));
            Assert.Equal("No", Util.True_False_Flipper("false"));
        }
    }
}

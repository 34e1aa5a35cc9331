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
                    client.Send(Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nConnection: close\r\n\r\nfirst part, "));
                    Thread.Sleep(100);
                    client.Send(Encoding.ASCII.GetBytes("second part"));
                }
            }) { IsBackground = true }.Start();

            Alt_WebRequest request = Alt_WebRequest.Create(new System.Uri("http://127.0.0.1:" + port + "/page"), null, true);
            request.Timeout = 5000;
            Alt_WebResponse response = request.GetResponse();

            Assert.Equal("GET /page HTTP/1.0", request.Header.Split('\r')[0]);
            Assert.Contains("Connection: Keep-Alive", request.Header);
            Assert.Equal(200, response.StatusCode);
            Assert.False(response.KeepAlive);
            Assert.Equal("first part, second part", response.ReadBody());
            server.Stop();
        }

        [Fact]
        public void PathHelpers_StripTheCodeBasePrefixAndFindFilesAndFolders()
        {
            Assert.Equal(@"C:\App\Data", Util.formatPathString(@"file:\C:\App\Data"));
            Assert.Equal("/app/Data", Util.formatPathString("file:/app/Data"));

            string folder = Path.Combine(Path.GetTempPath(), "velteNexUtil");
            Directory.CreateDirectory(folder);
            File.Delete(Path.Combine(folder, "log.txt"));
            string error;
            Assert.True(Util.DoesPathExist(0, folder, false));
            Assert.False(Util.DoesPathExist(1, Path.Combine(folder, "log.txt"), false));
            Assert.True(Util.WriteToFile(folder, "log.txt", "first entry", out error));
            Assert.True(Util.WriteToFile(folder, "log.txt", "second entry", out error));
            Assert.True(Util.DoesPathExist(1, Path.Combine(folder, "log.txt"), false));
            string text = string.Join("\n", Util.ReadFile("file:" + folder, "log.txt", out error));
            Assert.True(text.IndexOf("first entry") < text.IndexOf("second entry"));
            Assert.Equal("The Error Log has been cleared.", Util.ClearFile(folder, "log.txt", out error));
            Assert.Equal("The Error Log does not exist.", Util.ClearFile(folder, "log.txt", out error));
        }

        [Fact]
        public void TextHelpers_EncodeInvalidCharactersAndCheckKeys()
        {
            Assert.Equal("it[apos]s [poun]1[bang] [attt]", Util.format_Invalid_String("it's #1! @"));
            Assert.Equal("it's #1! @", Util.un_format_Invalid_String("it[apos]s [poun]1[bang] [attt]"));
            Assert.False(Util.validate_KeyPress(new KeyPressEventArgs('a')));
            Assert.True(Util.validate_KeyPress(new KeyPressEventArgs('-')));
            Assert.Equal("true", Util.True_False_Flipper("yes"));
            Assert.Equal("Yes", Util.True_False_Flipper("TRUE"));
            Assert.Equal("No", Util.True_False_Flipper("false"));
        }
    }
}

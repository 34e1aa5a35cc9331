using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Utilities
{
    /// <summary>
    /// The socket side of Alt_WebRequest: sends an HTTP/1.0 request and reads the answer's status,
    /// headers and body.
    /// </summary>
    public class Alt_WebResponse
    {
        public Socket socket;
        public bool KeepAlive;
        public int StatusCode;
        public string StatusLine;
        public WebHeaderCollection Headers = new WebHeaderCollection();

        public void Connect(Alt_WebRequest request)
        {
            IPAddress address = Array.Find(Dns.GetHostAddresses(request.RequestUri.Host),
                                           a => a.AddressFamily == AddressFamily.InterNetwork);
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.Connect(new IPEndPoint(address, request.RequestUri.Port));
        }

        /// <summary>
        /// Milliseconds for each send and receive; 0 waits without limit.
        /// </summary>
        public void SetTimeout(int timeout)
        {
            socket.SendTimeout = timeout;
            socket.ReceiveTimeout = timeout;
        }

        public void SendRequest(Alt_WebRequest request)
        {
            request.Header = request.Method + " " + request.RequestUri.PathAndQuery + " HTTP/1.0\r\n" +
                             request.Headers.ToString();
            socket.Send(Encoding.ASCII.GetBytes(request.Header));
        }

        /// <summary>
        /// Reads up to the blank line that ends the headers, so the body stays in the socket.
        /// </summary>
        public void ReceiveHeader()
        {
            StringBuilder header = new StringBuilder();
            byte[] one = new byte[1];
            while (!header.ToString().EndsWith("\r\n\r\n") && socket.Receive(one) > 0)
                header.Append((char)one[0]);

            string[] lines = header.ToString().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length == 0)
                throw new WebException("The server closed the connection without an answer.");
            StatusLine = lines[0];
            StatusCode = Convert.ToInt32(StatusLine.Split(' ')[1]);
            Headers = new WebHeaderCollection();
            for (int i = 1; i < lines.Length; i++)
            {
                int colon = lines[i].IndexOf(':');
                if (colon > 0)
                    Headers[lines[i].Substring(0, colon).Trim()] = lines[i].Substring(colon + 1).Trim();
            }
            KeepAlive = string.Equals(Headers["Connection"], "Keep-Alive", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The body as text: Content-Length bytes when the answer gives it, else up to the end of
        /// the stream.
        /// </summary>
        public string ReadBody()
        {
            MemoryStream body = new MemoryStream();
            byte[] buffer = new byte[8192];
            int length = Headers["Content-Length"] != null ? Convert.ToInt32(Headers["Content-Length"]) : int.MaxValue;
            int read;
            while (body.Length < length &&
                   (read = socket.Receive(buffer, (int)Math.Min(buffer.Length, length - body.Length), SocketFlags.None)) > 0)
                body.Write(buffer, 0, read);
            return Encoding.UTF8.GetString(body.ToArray());
        }
    }
}

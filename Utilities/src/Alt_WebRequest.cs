/*
 * Builds a minimal HTTP request whose connection is held by its Alt_WebResponse, so a kept-alive
 * socket can serve later requests to the same host, port and scheme. The constructor sets the Host
 * header, adds a Connection header only when keep-alive is asked for, and defaults to GET. Create
 * either points an existing request at a new URI or builds a fresh one. GetResponse opens a new
 * connection only when there is no connected socket, then sends the request and reads the header
 * on that same response object.
 */
using System;
using System.Threading;
using System.Net.Sockets;
using System.Net;

namespace Utilities
{
    public class Alt_WebRequest
    {
        public int Timeout;
        public WebHeaderCollection Headers;
        public string Header;
        public Uri RequestUri;
        public string Method;
        public Alt_WebResponse response;
        public bool KeepAlive;

        public Alt_WebRequest(Uri uri, bool bKeepAlive)
        {
            Headers = new WebHeaderCollection();
            RequestUri = uri;
            Headers["Host"] = uri.Host;
            KeepAlive = bKeepAlive;
            if (KeepAlive) Headers["Connection"] = "Keep-Alive";
            Method = "GET";
        }

        /// <summary>
        /// Reuses AliveRequest only if keep-alive was requested, its last response allowed
        /// keep-alive, its socket is still connected and the host, port and scheme match. Only
        /// RequestUri changes, so Headers, Method and Timeout carry over.
        /// </summary>
        public static Alt_WebRequest Create(Uri uri, Alt_WebRequest AliveRequest, bool bKeepAlive)
        {
            if (bKeepAlive && AliveRequest != null && AliveRequest.response != null &&
                AliveRequest.response.KeepAlive &&
                AliveRequest.response.socket.Connected && AliveRequest.RequestUri.Host == uri.Host &&
                AliveRequest.RequestUri.Port == uri.Port && AliveRequest.RequestUri.Scheme == uri.Scheme)
            {
                AliveRequest.RequestUri = uri;
                return AliveRequest;
            }
            else
                return new Alt_WebRequest(uri, bKeepAlive);
        }

        public Alt_WebResponse GetResponse()
        {
            if (response == null || response.socket == null || !response.socket.Connected)
            {
                // A fresh response replaces any stale one, and Timeout is applied only here, so
                // changing Timeout on a reused connection has no effect until a new socket is
                // opened.
                response = new Alt_WebResponse();
                response.Connect(this);
                response.SetTimeout(Timeout);
            }
            // These two steps run on every call, so a reused connection returns the same response
            // instance with its header read again.
            response.SendRequest(this);
            response.ReceiveHeader();
            return response;
        }

    }
}

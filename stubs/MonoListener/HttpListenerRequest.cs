// Stand-in for the MonoListener HTTP listener library (not served by any registry): hands on to System.Net.HttpListenerRequest.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;

namespace MonoListener
{
    public sealed class HttpListenerRequest
    {
        private readonly System.Net.HttpListenerRequest _request;

        public HttpListenerRequest(System.Net.HttpListenerRequest request)
        {
            _request = request;
            KeepClientCertificate(request);
        }

        public Uri Url => _request.Url;

        public IPEndPoint RemoteEndPoint => _request.RemoteEndPoint;

        public IPEndPoint LocalEndPoint => _request.LocalEndPoint;

        public string HttpMethod => _request.HttpMethod;

        public NameValueCollection Headers => _request.Headers;

        public Stream InputStream => _request.InputStream;

        public string RawUrl => _request.RawUrl;

        public Version ProtocolVersion => _request.ProtocolVersion;

        public bool IsSecureConnection => _request.IsSecureConnection;

        public long ContentLength64 => _request.ContentLength64;

        public string ContentType => _request.ContentType;

        public X509Certificate2 GetClientCertificate()
        {
            return _request.GetClientCertificate();
        }

        /// <summary>
        /// Mono's listener keeps the client certificate that its TLS layer hands to the validation
        /// callback, and that one is emptied once the handshake is over; the connection's TLS stream
        /// keeps its own copy, which is put in its place.
        /// </summary>
        internal static void KeepClientCertificate(System.Net.HttpListenerRequest request)
        {
            const BindingFlags Internal = BindingFlags.Instance | BindingFlags.NonPublic;
            var context = typeof(System.Net.HttpListenerRequest).GetField("context", Internal).GetValue(request);
            var connection = context.GetType().GetProperty("Connection", Internal).GetValue(context);
            var tlsStream = (SslStream)connection.GetType().GetProperty("SslStream", Internal).GetValue(connection);
            if (tlsStream?.RemoteCertificate != null)
            {
                connection.GetType().GetField("client_cert", Internal).SetValue(connection, new X509Certificate2(tlsStream.RemoteCertificate));
            }
        }
    }
}

/*
 * Adapts System.Net.HttpListenerRequest to the IHttpListenerRequest contract by passing each
 * property straight through to the wrapped request. Nothing is cached, and every read goes to the
 * underlying request at the moment of the call.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.ServiceHost.Implementation.Hosting
{
    /// <summary>
    /// Wraps the <see cref="HttpListenerRequest"/> from the underlying Http hosting mechanism.
    /// </summary>
    public class HttpListenerRequestWrapper : IHttpListenerRequest
    {
        /// <summary>
        /// Set once in the constructor. A null argument is stored as given and fails with
        /// NullReferenceException on the first property read.
        /// </summary>
        private readonly HttpListenerRequest _listenerRequest;

        public HttpListenerRequestWrapper(HttpListenerRequest listenerRequest)
        {
            _listenerRequest = listenerRequest;
        }

        public Uri Url
        {
            get { return _listenerRequest.Url; }
        }

        public IPEndPoint RemoteEndPoint
        {
            get { return _listenerRequest.RemoteEndPoint; }
        }

        public string HttpMethod
        {
            get { return _listenerRequest.HttpMethod; }
        }

        /// <summary>
        /// This returns a delegate bound to the wrapped request's method, not a certificate. The
        /// certificate is fetched only when a caller invokes the delegate, as
        /// AuthenticationSchemeArgs does.
        /// </summary>
        public Func<X509Certificate2> GetClientCertificate
        {
            get { return _listenerRequest.GetClientCertificate; }
        }

        public NameValueCollection Headers
        {
            get { return _listenerRequest.Headers; }
        }

        public IPEndPoint LocalEndPoint
        {
            get { return _listenerRequest.LocalEndPoint; }
        }

        public Stream InputStream
        {
            get { return _listenerRequest.InputStream; }
        }

        public string RawUrl
        {
            get { return _listenerRequest.RawUrl; }
        }

        public Version ProtocolVersion
        {
            get { return _listenerRequest.ProtocolVersion; }
        }

        public bool IsSecureConnection
        {
            get { return _listenerRequest.IsSecureConnection; }
        }

        public long ContentLength64
        {
            get { return _listenerRequest.ContentLength64; }
        }

        public string ContentType
        {
            get { return _listenerRequest.ContentType; }
        }
    }
}

/*
 * Adapts the MonoListener request to the same IHttpListenerRequest contract as the System.Net
 * wrapper, so hosting code can run on either listener. Every member except Url passes straight
 * through to the wrapped request.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using MonoListener;

namespace Replay.ServiceHost.Implementation.Hosting
{
	/// <summary>
	/// Wraps the <see cref="HttpListenerRequest"/> from the underlying Http hosting mechanism.
	/// </summary>
	public class HttpListenerRequestWrapperMono : Replay.ServiceHost.Contracts.Hosting.IHttpListenerRequest
	{
		private readonly MonoListener.HttpListenerRequest _listenerRequest;

		public HttpListenerRequestWrapperMono(MonoListener.HttpListenerRequest listenerRequest)
		{
			_listenerRequest = listenerRequest;
		}

        /// <summary>
        /// The System.Uri is rebuilt from the Mono URL's string form on every read. Two reads
        /// therefore return separate but equal instances, and a string Uri cannot parse would throw
        /// here.
        /// </summary>
        public Uri Url
        {
            get { return new Uri(_listenerRequest.Url.ToString()); }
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
		/// As in the System.Net wrapper, a delegate is returned, and the certificate is read only
		/// when it is invoked.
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

/*
 * Read-only view of an incoming HTTP request: address, method, headers, endpoints, body stream and
 * connection details.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Replay.ServiceHost.Contracts.Hosting
{
	/// <summary>
	/// Interface for HttpListenerRequest class.
	/// </summary>
	public interface IHttpListenerRequest
	{
		Uri Url
		{
			get;
		}

		IPEndPoint RemoteEndPoint
		{
			get;
		}

		string HttpMethod
		{
			get;
		}

		/// <summary>
		/// The client certificate is obtained by invoking this delegate; HttpOneWayRequestEventArgs
		/// calls it once while copying a request.
		/// </summary>
		Func<X509Certificate2> GetClientCertificate
		{
			get;
		}

		NameValueCollection Headers
		{
			get;
		}

		IPEndPoint LocalEndPoint
		{
			get;
		}

		Stream InputStream
		{
			get;
		}

		string RawUrl
		{
			get;
		}

		Version ProtocolVersion
		{
			get;
		}

		bool IsSecureConnection
		{
			get;
		}

		long ContentLength64
		{
			get;
		}

		string ContentType
		{
			get;
		}
	}
}

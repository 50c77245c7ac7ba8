using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;

namespace Replay.ServiceHost.Contracts.Hosting
{
	/// <summary>
	/// Provides void result for given Http request.
	/// </summary>
	public interface IHttpOneWayRequestEventArgs
	{
		Uri Uri
		{
			get;
		}

		string HttpMethod
		{
			get;
		}

		/// <summary>
		/// Fully buffered request body, rewound to position 0; null when the request had no input
		/// stream.
		/// </summary>
		MemoryStream Payload
		{
			get;
		}

		/// <summary>
		/// Null for anonymous requests.
		/// </summary>
		IPrincipal User
		{
			get;
		}

		X509Certificate2 Certificate
		{
			get;
		}
	}
}

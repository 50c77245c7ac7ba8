using System;

namespace Replay.ServiceHost.Contracts.Hosting
{
	/// <summary>
	/// Holds arguments for authentication scheme selection.
	/// </summary>
	public interface IAuthenticationSchemeArgs
	{
		/// <summary>
		/// Returns unique identification for client certificate.
		/// </summary>
		string ClientCertificateThumbprint { get; }

		/// <summary>
		/// Gets the unified resource locator (URL) of the Internet resource that responded to the request.
		/// </summary>
		Uri Url { get; }
	}
}

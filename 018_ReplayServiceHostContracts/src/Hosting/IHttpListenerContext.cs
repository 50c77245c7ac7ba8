/*
 * Exposes the request, response and user of one HTTP exchange; HttpRequestEventArgs and
 * HttpOneWayRequestEventArgs read them through this interface.
 */
using System.Security.Principal;

namespace Replay.ServiceHost.Contracts.Hosting
{
	/// <summary>
	/// Interface for HttpListenerContext class.
	/// </summary>
	public interface IHttpListenerContext
	{
		IHttpListenerRequest Request
		{
			get;
		}

		IHttpListenerResponse Response
		{
			get;
		}

		IPrincipal User
		{
			get;
		}
	}
}

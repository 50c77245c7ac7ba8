/*
 * Contract implemented by HttpRequestEventArgs, which fills RequestStream and ResponseStream from
 * the context's request input and response output streams at construction.
 */
using System.IO;

namespace Replay.ServiceHost.Contracts.Hosting
{
	/// <summary>
	/// Wrapper for HttpContext ReadXmlDataContractSerializer class.
	/// </summary>
	public interface IHttpRequestEventArgs
	{
		IHttpListenerContext RequestContext
		{
			get;
		}

		IHttpListenerRequest Request
		{
			get;
		}

		IHttpListenerResponse Response
		{
			get;
		}

		Stream RequestStream
		{
			get;
		}

		Stream ResponseStream
		{
			get;
		}
	}
}

using Replay.ServiceHost.Contracts.Hosting;
using System.Security.Principal;
using MonoListener;

namespace Replay.ServiceHost.Implementation.Hosting
{
	/// <summary>
	/// Wraps the <see cref="HttpListenerContext"/> from the underlying HTTP hosting mechanism. Is
	/// always the first object to be called in the <see cref="BasicHttpListenerService"/>
	/// workflow, and is used to determine authentication, headers, body, and write the HTTP
	/// response stream.
	/// </summary>
	public class HttpListenerContextWrapperMono : IHttpListenerContext
	{
		private readonly MonoListener.HttpListenerContext _listenerContext;
		private readonly HttpListenerRequestWrapperMono _listenerRequest;
		private readonly HttpListenerResponseWrapperMono _listenerResponse;

		/// <summary>
		/// Same shape as the System.Net wrapper, so callers of IHttpListenerContext work unchanged
		/// on the MonoListener implementation.
		/// </summary>
		public HttpListenerContextWrapperMono(MonoListener.HttpListenerContext listenerContext)
		{
			_listenerContext = listenerContext;
			_listenerRequest = new HttpListenerRequestWrapperMono(listenerContext.Request);
			_listenerResponse = new HttpListenerResponseWrapperMono(listenerContext.Response);
		}

		public IHttpListenerRequest Request
		{
			get { return _listenerRequest; }
		}

		public IHttpListenerResponse Response
		{
			get { return _listenerResponse; }
		}

		public IPrincipal User
		{
			// Forwarded unchanged from the MonoListener context, including a null principal.
			get { return _listenerContext.User; }
		}
	}
}

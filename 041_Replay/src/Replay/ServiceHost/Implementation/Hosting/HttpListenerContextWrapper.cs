using System.Net;
using System.Security.Principal;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.ServiceHost.Implementation.Hosting
{
    /// <summary>
    /// Wraps the <see cref="HttpListenerContext"/> from the underlying HTTP hosting mechanism. Is
    /// always the first object to be called in the <see cref="BasicHttpListenerService"/>
    /// workflow, and is used to determine authentication, headers, body, and write the HTTP
    /// response stream.
    /// </summary>
    public class HttpListenerContextWrapper : IHttpListenerContext
    {
        private readonly HttpListenerContext _listenerContext;
        private readonly HttpListenerRequestWrapper _listenerRequest;
        private readonly HttpListenerResponseWrapper _listenerResponse;

        /// <summary>
        /// Both wrappers are built once here, so every access to Request and Response returns the
        /// same instance.
        /// </summary>
        public HttpListenerContextWrapper(HttpListenerContext listenerContext)
        {
            _listenerContext = listenerContext;
            _listenerRequest = new HttpListenerRequestWrapper(listenerContext.Request);
            _listenerResponse = new HttpListenerResponseWrapper(listenerContext.Response);
        }

        public IHttpListenerRequest Request
        {
            get { return _listenerRequest; }
        }

        public IHttpListenerResponse Response
        {
            get { return _listenerResponse; }
        }

        /// <summary>
        /// The principal comes from the listener, so it is null until the listener has
        /// authenticated the request.
        /// </summary>
        public IPrincipal User
        {
            get { return _listenerContext.User; }
        }
    }
}

using System;
using System.Threading;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.ServiceHost.Implementation.Hosting
{
    /// <summary>
    /// Queues the requests accepted by a listener and hands them to the request handlers.
    /// </summary>
    public interface IListenerServiceRequestProcessor : IDisposable
    {
        void Start(CancellationToken cancellationToken, Action<HttpRequestEventArgs> requestHandler, Action<IHttpListenerResponse, Exception> requestErrorHandler, Action<IHttpOneWayRequestEventArgs> oneWayRequestHandler = null);

        void EnqueueRequest(HttpListenerContextWrapper listenerContext);
    }
}

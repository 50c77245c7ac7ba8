using System;
using System.Net;

namespace Replay.Common.Contracts.Sockets
{
    /// <summary>
    /// A TCP server that accepts, services, and closes connections. The server can be stopped and started as needed.
    /// </summary>
    public interface ISocketServer : IDisposable
    {
        /// <summary>
        /// Gets the endpoint of the server.
        /// </summary>
        IPEndPoint Endpoint { get; }

        /// <summary>
        /// Start listening for connections on a given IP address and port. This operation is nonblocking.
        /// If already listening, behavior is undefined.
        /// </summary>
        void StartListening(IPEndPoint endPoint);

        /// <summary>
        /// Moves the listener to a new endpoint.
        /// </summary>
        void ChangeListeningEndPoint(IPEndPoint endPoint);

        /// <summary>
        /// Stop accepting connections. This operation is blocking and waits until all connections and
        /// the listening task end. If not already listening, does nothing.
        /// </summary>
        void StopListening();

        /// <summary>
        /// Initialize the server to use a particular connection handler.
        /// </summary>
        void Initialize(ISocketConnectionHandlerFactory socketConnectionHandlerFactory);
    }
}

using System.Threading;

namespace Replay.Common.Contracts.Sockets
{
    /// <summary>
    /// A factory for creating <see cref="ISocketConnectionHandler"/>.
    /// </summary>
    public interface ISocketConnectionHandlerFactory
    {
        /// <summary>
        ///  Creates a connection handler for an incoming connection.
        /// </summary>
        /// <param name="cancellationToken">
        /// A token for aborting the wait process with the remote endpoint.
        /// </param>
        /// <param name="socket">The accepted network connection</param>
        /// <returns>The newly created connection handler.</returns>
        ISocketConnectionHandler HandleConnection(
            CancellationToken cancellationToken,
            ISocket socket);
    }
}

using System;
using System.Threading.Tasks;

namespace Replay.Common.Contracts.Sockets
{
    /// <summary>
    /// A class that handles a socket connection until termination.
    /// </summary>
    public interface ISocketConnectionHandler : IDisposable
    {
        /// <summary>
        /// A task which ends when the connection handling ends. The task is created
        /// but has not been started.
        /// </summary>
        Task HandlerTask { get; }

        /// <summary>
        /// The connection that this handler owns.
        /// </summary>
        ISocket Socket { get; }
    }
}

using System;

namespace Replay.Core.Contracts.Replication
{
    /// <summary>
    /// Event arguments that carry the remote core an event refers to.
    /// </summary>
    public class RemoteCoreEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="core">The remote core object.</param>
        public RemoteCoreEventArgs(IRemoteCore core)
        {
            Core = core;
        }

        /// <summary>
        /// Get the remote core object.
        /// </summary>
        public IRemoteCore Core
        {
            // The core is set once in the constructor and cannot be replaced afterwards.
            get;
            private set;
        }
    }
}

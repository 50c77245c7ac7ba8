using System;

namespace Replay.Agent.Contracts.Rollback
{
    /// <summary>
    ///     Event args containing core initiated start rollback request.
    /// </summary>
    public class RollbackStartedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the start rollback request.
        /// </summary>
        ///
        /// <value>
        /// The request.
        /// </value>
        public StartRollbackRequest Request { get; set; }
    }
}

using System;

namespace Replay.Agent.Contracts.Rollback
{
    /// <summary>
    ///     Rollback event args used for passing Fix Boot information.
    /// </summary>
    public class RollbackEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the fix boot request.
        /// </summary>
        ///
        /// <value>
        /// A value indicating the fix boot request.
        /// </value>
        public FixBootRequest FixBootRequest { get; set; }
    }
}

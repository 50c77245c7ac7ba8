namespace Cloud.DRaaS.Common.Contracts.Commands
{
    /// <summary>
    /// Represents status of command execution.
    /// </summary>
    public enum ExecutionStatus
    {
        /// <summary>
        /// Used when nothing is running and nothing is queued. Essentialy a status of an empty queue.
        /// </summary>
        None = 0,

        /// <summary>
        /// Command is currently executing.
        /// </summary>
        Running = 1,

        /// <summary>
        /// Command has been queued and will be executed in near future.
        /// </summary>
        Queued = 2,

        /// <summary>
        /// Command has been aborted.
        /// </summary>
        Aborted = 3
    }
}

namespace Replay.Core.Contracts.Export
{
    /// <summary>
    /// Possible status codes for a export queue entry.
    /// </summary>
    public enum ExportQueueEntryStatus
    {
        /// <summary>
        /// Waiting in queue for the current bottleneck entry to complete
        /// </summary>
        Queued,
        /// <summary>
        /// The queue entry's job is currently running
        /// </summary>
        Running,
        /// <summary>
        /// The queue entry's job was canceled in the admin UI
        /// </summary>
        Canceled,
        /// <summary>
        /// The queue entry's job was failed at some point
        /// </summary>
        Failed,
        /// <summary>
        /// This queue entry's job completed successfully, thus this entry can start its export
        /// </summary>
        Completed
    }
}

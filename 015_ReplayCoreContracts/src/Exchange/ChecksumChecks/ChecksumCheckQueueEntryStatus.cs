namespace Replay.Core.Contracts.Exchange.ChecksumChecks
{
    /// <summary>
    /// Possible status codes for a checksum check queue entry.
    /// </summary>
    public enum ChecksumCheckQueueEntryStatus
    {
        /// <summary>
        /// Waiting in queue for the current bottleneck entry to complete
        /// </summary>
        Queued,
        /// <summary>
        /// Currently running
        /// </summary>
        Running,
        /// <summary> 
        /// Canceled in admin UI
        /// </summary>
        Canceled,
        /// <summary>
        /// Failed at some point
        /// </summary>
        Failed,
        /// <summary>
        /// Completed successfully
        /// </summary>
        Succeeded
    }
}

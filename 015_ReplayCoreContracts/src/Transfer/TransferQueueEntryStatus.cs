namespace Replay.Core.Contracts.Transfer
{
    /// <summary>
    /// Represents the possible status of transfer queue entries.
    /// </summary>
    public enum TransferQueueEntryStatus
    {
        /// <summary>
        /// The transfer entry is queued
        /// </summary>
        Queued,

        /// <summary>
        /// The transfer entry is blocked (it cannot run until another transfer completes)
        /// </summary>
        Blocked,

        /// <summary>
        /// The transfer entry is running.
        /// </summary>
        Running,

        /// <summary>
        /// The transfer entry was canceled.
        /// </summary>
        Canceled,

        /// <summary>
        /// There was an error in the transfer entry, but it's going to retry.
        /// </summary>
        FailedRetrying,

        /// <summary>
        /// There was an error in the transfer entry.
        /// </summary>
        Failed,

        /// <summary>
        /// The transfer entry was completed
        /// </summary>
        Completed
    }
}

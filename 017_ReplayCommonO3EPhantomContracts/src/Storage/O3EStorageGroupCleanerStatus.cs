namespace Replay.Common.O3E.Phantom.Contracts.Storage
{
    using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;

    /// <summary>
    /// Defines the states of the cleaner of a storage group.
    /// </summary>
    public enum O3EStorageGroupCleanerStatus
    {
        /// <summary>
        /// Default when garbage collector is not running
        /// </summary>
        Idle ,

        /// <summary>
        /// Set after the user calls startCleaner, signaling that the cleaner should run on the next iteration of the dispatch thread
        /// </summary>
        Pending,

        /// <summary>
        /// Indicates that the cleaner is currently running
        /// </summary>
        Running,

        /// <summary>
        /// Indicates that the cleaner has finished running, but might not be idle yet.
        /// </summary>
        Done
    }
}

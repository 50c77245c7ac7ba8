namespace Replay.Common.O3E.Phantom.Contracts.Storage
{
    /// <summary>
    /// Inconceivable means completion was never confirmed, so callers should not treat it as
    /// success the way Done may be.
    /// </summary>
    public enum O3EStorageGroupEncryptionStatus
    {
        /// <summary>
        /// Default when encryptor is not running
        /// </summary>
        Idle,

        /// <summary>
        /// Set after the startCleaner, signaling that the cleaner should run on the next iteration of the dispatch thread
        /// </summary>
        Pending,

        /// <summary>
        /// This state may only means that no one is writing now and storage group is OK (nothing was wrong when it was finished)
        /// </summary>
        Done,

        /// <summary>
        /// Indicates that the cleaner has has finished running, but did not got confirmation of being complete. Thus state is uncertain
        /// </summary>
        Inconceivable
    }
}

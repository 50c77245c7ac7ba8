namespace Replay.Common.O3E.Phantom.Contracts.Storage
{
    /// <summary>
    /// The last and the current run of a storage group's cleaner, and its progress.
    /// </summary>
    public class O3EStorageGroupCleanerInfo
    {
        public O3EStorageGroupCleanerRunInfo LastRunInfo { get; set; }

        public O3EStorageGroupCleanerRunInfo CurrentRunInfo { get; set; }

        public string ProgressInfo { get; set; }
    }
}

namespace Replay.Common.O3E.Phantom.Contracts.Storage
{
    /// <summary>
    /// One run of a storage group's cleaner; the times are the engine's text.
    /// </summary>
    public class O3EStorageGroupCleanerRunInfo
    {
        public ulong FilesProcessed { get; set; }

        public ulong BytesProcessed { get; set; }

        public ulong BytesReclaimed { get; set; }

        public string StartTime { get; set; }

        public string EndTime { get; set; }

        public string CompletionTime { get; set; }
    }
}

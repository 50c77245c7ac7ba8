namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// One run of the cleaner; the times are the engine's text, "Unknown" while not known.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class CleanerRunStats
    {
        public ulong FilesProcessed { get; set; }

        public ulong BytesProcessed { get; set; }

        public ulong BytesReclaimed { get; set; }

        public string StartTime { get; set; }

        public string EndTime { get; set; }

        public string CompletionTime { get; set; }
    }
}

namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The last and the current run of a storage group's cleaner.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class CleanerStats
    {
        public CleanerRunStats LastRunStats { get; set; }

        public CleanerRunStats CurrentRunStats { get; set; }

        public string ProgressInfo { get; set; }
    }
}

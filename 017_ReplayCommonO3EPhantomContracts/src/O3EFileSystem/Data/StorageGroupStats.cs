namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Usage and savings of a storage group, as the engine reports them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class StorageGroupStats
    {
        public ulong PhysicalQuota { get; set; }

        public ulong BytesIngested { get; set; }

        public ulong NumberOfFiles { get; set; }

        public ulong BytesPostDedupe { get; set; }

        public ulong BytesPostCompression { get; set; }

        public ulong BytesPostEncryption { get; set; }

        public uint NumberOfNodes { get; set; }

        public CleanerStatus CleanerStatus { get; set; }

        public EncryptionStatus EncryptionStatus { get; set; }

        public double ReadThroughput { get; set; }

        public double WriteThroughput { get; set; }

        public double DedupeSavings { get; set; }

        public double CompressionSavings { get; set; }
    }
}

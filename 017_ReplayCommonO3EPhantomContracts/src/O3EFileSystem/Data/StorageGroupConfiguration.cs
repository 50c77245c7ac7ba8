namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Configuration of a storage group, as the engine takes it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class StorageGroupConfiguration
    {
        public EncryptionType EncryptionType { get; set; }

        public CompressionType CompressionType { get; set; }

        public CleanerRunTypes CleanerRunType { get; set; }

        public string Passphrase { get; set; }

        public uint RotatePeriod { get; set; }
    }
}

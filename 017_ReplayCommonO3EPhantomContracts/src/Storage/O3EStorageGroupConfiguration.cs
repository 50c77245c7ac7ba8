namespace Replay.Common.O3E.Phantom.Contracts.Storage
{
    /// <summary>
    /// Configuration of a storage group: name, compression, encryption and cleaner.
    /// </summary>
    public class O3EStorageGroupConfiguration
    {
        public string Name { get; set; }

        public bool Compression { get; set; }

        public bool Encryption { get; set; }

        public bool AutoCleaner { get; set; }

        public string Passphrase { get; set; }

        public uint RotatePeriod { get; set; }
    }
}

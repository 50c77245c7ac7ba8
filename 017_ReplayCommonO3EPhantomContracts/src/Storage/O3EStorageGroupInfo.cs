namespace Replay.Common.O3E.Phantom.Contracts.Storage
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Usage, savings and settings of a storage group.
    /// </summary>
    [DataContract(Name = "o3eStorageGroupInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class O3EStorageGroupInfo
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "physicalQuota")]
        public ulong PhysicalQuota { get; set; }

        [DataMember(Name = "bytesIngested")]
        public ulong BytesIngested { get; set; }

        [DataMember(Name = "numberOfFiles")]
        public ulong NumberOfFiles { get; set; }

        [DataMember(Name = "bytesPostDedupe")]
        public ulong BytesPostDedupe { get; set; }

        [DataMember(Name = "bytesPostCompression")]
        public ulong BytesPostCompression { get; set; }

        [DataMember(Name = "bytesPostEncryption")]
        public ulong BytesPostEncryption { get; set; }

        [DataMember(Name = "numberOfNodes")]
        public uint NumberOfNodes { get; set; }

        [DataMember(Name = "cleanerStatus")]
        public O3EStorageGroupCleanerStatus CleanerStatus { get; set; }

        [DataMember(Name = "encryptionStatus")]
        public O3EStorageGroupEncryptionStatus EncryptionStatus { get; set; }

        [DataMember(Name = "readThroughput")]
        public double ReadThroughput { get; set; }

        [DataMember(Name = "writeThroughput")]
        public double WriteThroughput { get; set; }

        [DataMember(Name = "dedupeSavings")]
        public double DedupeSavings { get; set; }

        [DataMember(Name = "compressionSavings")]
        public double CompressionSavings { get; set; }

        [DataMember(Name = "totalSavings")]
        public double TotalSavings { get; set; }

        [DataMember(Name = "compression")]
        public bool Compression { get; set; }

        [DataMember(Name = "encryption")]
        public bool Encryption { get; set; }

        [DataMember(Name = "autoCleaner")]
        public bool AutoCleaner { get; set; }
    }
}

/*
 * Serializable data-contract model of one partition: disk and partition numbers, size, offset,
 * drive letter, type strings, access paths, online flag and at most one volume summary. It also
 * defines a collection type for lists of partitions.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Common.Contracts.Storage {
    /// <summary>
    /// Represents a partition structure.  Native parlance is MSFT_Partition.
    /// </summary>
    [Serializable]
    [DataContract(Name = "msftPartitionSummary", Namespace = "http://vendor.example/management/api/2010/05")]
    public sealed class MsftPartitionSummary {
        /// <summary>
        /// Only AccessPaths is created here. VolumeSummary stays null until it is assigned, so
        /// readers must check for null.
        /// </summary>
        public MsftPartitionSummary() {
            AccessPaths = new StringCollection();
        }

#region Persisted Properties

        [DataMember(Name = "diskNumber")]
        public uint DiskNumber { get; set; }

        [DataMember(Name = "size")]
        public ulong Size { get; set; }

        [DataMember(Name = "partitionNumber")]
        public uint PartitionNumber { get; set; }

        [DataMember(Name = "driveLetter")]
        public string DriveLetter { get; set; }

        [DataMember(Name = "mbrType")]
        public string MbrType { get; set; }

        [DataMember(Name = "gptType")]
        public string GptType { get; set; }

        [DataMember(Name = "accessPaths")]
        public StringCollection AccessPaths { get; set; }

        /// <summary>
        /// HasDriveLetter is stored apart from DriveLetter, and nothing in this class keeps the two
        /// consistent.
        /// </summary>
        [DataMember(Name = "hasDriveLetter")]
        public bool HasDriveLetter { get; set; }

        /// <summary>
        /// The serialized name is online while the property is IsOnline, so renaming the property
        /// must keep the name.
        /// </summary>
        [DataMember(Name = "online")]
        public bool IsOnline { get; set; }

        [DataMember(Name = "offset")]
        public ulong Offset { get; set; }

        /// <summary>
        /// A partition refers to a single volume summary. The disk summary holds its own separate
        /// list of volumes.
        /// </summary>
        [DataMember(Name = "volumeSummary")]
        public MsftVolumeSummary VolumeSummary { get; set; }

#endregion
    }

    [Serializable]
    [CollectionDataContract(Name = "msftPartitionSummaryCollection", Namespace = "http://vendor.example/management/api/2010/05")]
    public sealed class MsftPartitionSummaryCollection : Collection<MsftPartitionSummary> {
    }
}

/*
 * Serializable data-contract model of a disk: its number, size, bus type, identifiers, system
 * flag, SCSI bus and target, and the partition and volume summaries that belong to it. It also
 * defines a collection type so that lists of disks serialize under their own contract name.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Storage {
    /// <summary>
    /// Represents a disk structure.  Native parlance is MSFT_Disk.
    /// </summary>
    [Serializable]
    [DataContract(Name = "msftDiskSummary", Namespace = "http://vendor.example/management/api/2010/05")]
    public sealed class MsftDiskSummary {
        /// <summary>
        /// Both child collections start empty, so code that builds a disk can add to them without a
        /// null check. A serializer that skips constructors, such as DataContractSerializer, leaves
        /// them null when the payload omits them.
        /// </summary>
        public MsftDiskSummary() {
            PartitionSummaries = new MsftPartitionSummaryCollection();
            VolumeSummaries = new MsftVolumeSummaryCollection();
        }

#region Persisted Properties

        /// <summary>
        /// The DataMember names are the serialized names. A C# property can be renamed freely, but
        /// changing a Name breaks data already written under the old one.
        /// </summary>
        [DataMember(Name = "diskNumber")]
        public uint DiskNumber { get; set; }

        [DataMember(Name = "size")]
        public ulong Size { get; set; }

        [DataMember(Name = "busType")]
        public DiskBusType BusType { get; set; }

        [DataMember(Name = "diskId")]
        public string DiskId { get; set; }

        [DataMember(Name = "uniqueId")]
        public string UniqueId { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "isSystem")]
        public bool IsSystem { get; set; }

        [DataMember(Name = "scsiBus")]
        public uint ScsiBus { get; set; }

        [DataMember(Name = "scsiTargetId")]
        public uint ScsiTargetId { get; set; }

        [DataMember(Name = "partitionSummaries")]
        public MsftPartitionSummaryCollection PartitionSummaries { get; set; }

        [DataMember(Name = "volumeSummaries")]
        public MsftVolumeSummaryCollection VolumeSummaries { get; set; }

#endregion
    }

    /// <summary>
    /// The collection needs its own contract name so that a list of disks serializes as a named
    /// element.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "msftDiskSummaryCollection", Namespace = "http://vendor.example/management/api/2010/05")]
    public sealed class MsftDiskSummaryCollection : Collection<MsftDiskSummary> {
    }
}

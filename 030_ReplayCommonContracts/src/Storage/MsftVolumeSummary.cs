/*
 * Summarizes a volume by disk and partition number, size, remaining space, drive type, ID and
 * label, for transfer as a data contract or by binary serialization. The sealed collection
 * serializes a list of these.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Contracts.Storage
{
    [Serializable]
    [DataContract(Name = "msftVolumeSummary", Namespace = DataContractNamespaces.Management)]
    public sealed class MsftVolumeSummary
    {
        [DataMember(Name = "diskNumber")]
        public uint DiskNumber { get; set; }

        [DataMember(Name = "partitionNumber")]
        public uint PartitionNumber { get; set; }

        /// <summary>
        /// Both sizes are signed long, unlike the unsigned sizes in the other contracts here, so a
        /// ulong source above long.MaxValue would not fit without conversion.
        /// </summary>
        [DataMember(Name = "sizeRemaining")]
        public long SizeRemaining { get; set; }

        [DataMember(Name = "size")]
        public long Size { get; set; }

        [DataMember(Name = "volumeDriveType")]
        public VolumeDriveType VolumeDriveType { get; set; }

        [DataMember(Name = "volumeId")]
        public string VolumeId { get; set; }

        [DataMember(Name = "fileSystemLabel")]
        public string FileSystemLabel { get; set; }
    }

    [Serializable]
    [CollectionDataContract(Name = "msftVolumeSummaryCollection", Namespace = DataContractNamespaces.Management)]
    public sealed class MsftVolumeSummaryCollection : Collection<MsftVolumeSummary>
    {
    }
}

namespace Replay.Core.Contracts.VSphere.DiskVolumes
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Snapshot state of an ESXi volume, stored with the volume image like its Hyper-V counterpart.
    /// </summary>
    [DataContract(Name = "esxVolumeSnapshotMetadata", Namespace = ManagementServiceSettings.ManagementServices)]
    [Serializable]
    public class EsxVolumeSnapshotMetadata
    {
        /// <summary>
        /// The name under which this metadata is stored.
        /// </summary>
        public const string MetadataName = "EsxVolumeSnapshotMetadata";

        [DataMember(Name = "isSnapshotConsistent", Order = 1)]
        public bool IsSnapshotConsistent { get; set; }
    }
}

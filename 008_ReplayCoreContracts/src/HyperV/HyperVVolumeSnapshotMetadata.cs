/*
 * Data contract recording whether a Hyper-V volume snapshot was consistent, plus a constant
 * holding the type's own name.
 */
namespace Replay.Core.Contracts.HyperV
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "hyperVVolumeSnapshotMetadata", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Serializable]
    public class HyperVVolumeSnapshotMetadata
    {
        /// <summary>
        /// The constant matches the class name as a string, so the two must be kept in step if the
        /// class is renamed.
        /// </summary>
        public const string MetadataName = "HyperVVolumeSnapshotMetadata";

        [DataMember(Name = "isSnapshotConsistent", Order = 1)]
        public bool IsSnapshotConsistent { get; set; }
    }
}

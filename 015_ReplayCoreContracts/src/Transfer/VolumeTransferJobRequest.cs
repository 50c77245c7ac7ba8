using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.VolumeGroups;
using Replay.Common.Contracts.Transfer;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Transfer
{
    /// <summary>
    /// Defines volume transfer job request
    /// </summary>
    [DataContract(Name = "volumeTransferJobRequest")]
    [KnownType(typeof(VolumeTransferJobRequestDirectToTarget))]
    [KnownType(typeof(CloudVolumeTransferJobRequest))]
    public class VolumeTransferJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Timestamp when transfer job was scheduled.
        /// </summary>
        public DateTime UtcTimestamp
        {
            // Has no DataMember attribute, so the data contract serializer skips it; it stays only
            // on in-process copies.
            get; set;
        }

        /// <summary>
        /// Not a DataMember, so it is not carried when this request is serialized as a data
        /// contract.
        /// </summary>
        public TransferParameters TransferParameters { get; set; }

        public Guid SnapshotSetId { get; set; } 

        /// <summary>
        /// The only property in this class marked as a DataMember, so it alone crosses a data
        /// contract boundary.
        /// </summary>
        [DataMember(Name = "volumeName")]
        public VolumeName VolumeName { get; set; }

        public AgentMetadata AgentMetadata { get; set; }

        /// <summary>
        /// Left unset it stays null; nothing here fills it with an empty sequence.
        /// </summary>
        public IEnumerable<VolumeComponents> VolumeComponents { get; set; }

        public VolumeGroupsCollection VolumeGroups { get; set; }

        public VolumeSnapshotInfo VolumeSnapshotInfo { get; set; }

        /// <summary>
        /// Instance of <see cref="CancellationToken"/> for cancelling.
        /// </summary>
        public CancellationToken CancellationToken { get; set; }

        /// <summary>
        /// Indicates if volume image is base in recovery point chain.
        /// </summary>
        public bool IsBaseImage { get; set; }

        /// <summary>
        /// Indicates if volume image is synthetic incremental flavor where transfer
        /// dedupe is utilized.
        /// </summary>
        public bool IsSyntheticIncremental { get; set; }

        /// <summary>
        /// Meaningful alongside IsSyntheticIncremental; nothing in this type ties the two together.
        /// </summary>
        public IVolumeImage ParentSyntheticImage { get; set; }

        /// <summary>
        /// Provides value that indicates whether core side synthetic to synthetic dedupe is going to take place, and therefore native reader should refrain from agent side dedupe cache injection.
        /// </summary>
        public bool IsCoreSideSyntheticCompare { get; set; }

        /// <summary>
        /// Not a DataMember; a Collection of Byte is mutable, so callers sharing this instance see
        /// each other's changes.
        /// </summary>
        public Collection<Byte> TransferEncryptionKey { get; set; }
    }

    /// <summary>
    /// Dedicates transfer request for the cloud
    /// </summary>
    [DataContract(Name = "cloudVolumeTransferJobRequest")]
    public class CloudVolumeTransferJobRequest : VolumeTransferJobRequest
    {
        /// <summary>
        /// Neither cloud property is a DataMember, so both are dropped when serialized as a data
        /// contract.
        /// </summary>
        public bool SecureConnection { get; set; }
        public global::Cloud.Common.Contracts.DRaaSPlugin.DRaaSConnectionInfo ConnectionInfo { get; set; }
    }

    /// <summary>
    /// Represents data contract for request object to direct transfer for volume.
    /// </summary>
    [DataContract(Name = "volumeTransferJobRequestDirectToTarget")]
    public class VolumeTransferJobRequestDirectToTarget : VolumeTransferJobRequest
    {
    }
}

using System;
using System.Collections.Generic;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Cluster;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.VirtualDiskDriver;
using Replay.Core.Contracts.RecoveryPoints.Components;
using Replay.Core.Contracts.Repositories;
using Replay.Common.Contracts.ShadowCopy;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// A recovery point image of one volume for one agent, held in a chain where each image points
    /// to its previous image and to its next images. The instance must be disposed when it is no
    /// longer needed.
    /// </summary>
    public interface IVolumeImage : IDisposable
    {
        /// <summary>
        /// Agent ID
        /// </summary>
        Guid AgentId { get; }

        /// <summary>
        /// Volume image ID
        /// </summary>
        string Id { get; }

        /// <summary>
        /// VIF name on disk
        /// </summary>
        string ReallyUniqueId { get; }

        /// <summary>
        /// Is orphaned
        /// </summary>
        bool IsOrphaned { get; }

        /// <summary>
        /// Is base image flag
        /// </summary>
        bool IsBaseImage { get; }

        /// <summary>
        /// Is Synthetic flag
        /// </summary>
        bool IsSynthetic { get; }

        /// <summary>
        /// Volume image header
        /// </summary>
        VolumeImageHeader Header { get; }

        /// <summary>
        /// Volume image header (only mandatory fields)
        /// </summary>
        VolumeImageHeaderLight HeaderLight { get; }

        /// <summary>
        /// Volume image status
        /// </summary>
        VolumeImageStatus Status { get; }

        /// <summary>
        /// Volume ID as used by Store driver
        /// </summary>
        Guid DriverVolumeId { get; }

        /// <summary>
        /// Epoch number
        /// </summary>
        uint EpochNumber { get; }

        /// <summary>
        /// Previous image epoch number
        /// </summary>
        uint PreviousEpochNumber { get; }

        /// <summary>
        /// Image display name
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Volume name
        /// </summary>
        VolumeName VolumeName { get; }

        /// <summary>
        /// Volume Display Name
        /// </summary>
        string VolumeDisplayName { get; }

        /// <summary>
        /// Protection group name
        /// </summary>
        string ProtectionGroupName { get; }

        /// <summary>
        /// True when the protected machine behind this image is an EC2 instance.
        /// </summary>
        bool IsEc2Instance { get; }

        /// <summary>
        /// Metadata of the volume this image was taken from.
        /// </summary>
        Volume VolumeMetadata { get; }

        /// <summary>
        /// Names of the other volumes that this volume depends on.
        /// </summary>
        VolumeNameCollection DependentVolumeNames { get; }

        /// <summary>
        /// Host name
        /// </summary>
        string HostName { get; }

        /// <summary>
        /// Outward size
        /// </summary>
        ulong Size { get; }

        /// <summary>
        /// Compression flag
        /// </summary>
        bool IsCompressed { get; }

        /// <summary>
        /// Deduplication flag
        /// </summary>
        bool IsDeduplicated { get; }

        /// <summary>
        /// Encryption key id
        /// </summary>
        string EncryptionKeyId { get; }

        /// <summary>
        /// Repository ID
        /// </summary>
        Guid RepositoryId { get; }

        /// <summary>
        /// Recovery Point id
        /// </summary>
        string RecoveryPointId { get; set; }

        /// <summary>
        /// Repository info
        /// </summary>
        RepositorySummaryInfo RepositoryInfo { get; set; }

        /// <summary>
        /// Previous image
        /// </summary>
        IVolumeImage PreviousImage { get; }

        /// <summary>
        /// Next image
        /// </summary>
        IEnumerable<IVolumeImage> NextImages { get; }

        /// <summary>
        /// UTC created timestamp
        /// </summary>
        DateTime UtcCreatedTimestamp { get; }

        /// <summary>
        /// UTC modified timestamp
        /// </summary>
        DateTime UtcModifiedTimestamp { get; }

        /// <summary>
        /// State
        /// </summary>
        RecoveryPointComponentStates State { get; }

        /// <summary>
        /// Agent association
        /// </summary>
        AgentAssociation AgentAssociation { get; }

        /// <summary>
        /// IsLocked
        /// </summary>
        bool IsLocked { get; }

        /// <summary>
        /// LockPurposeFlags
        /// </summary>
        VolumeImageLockPurposeFlags LockPurposeFlags { get; }

        /// <summary>
        /// Metadata
        /// </summary>
        AgentMetadata Metadata { get; }

        /// <summary>
        /// Rollup granularity cell
        /// </summary>
        RollupGranularityCell RollupGranularityCell { get; }

        /// <summary>
        /// Is writable mounted
        /// </summary>
        bool MountedWritable { get; }

        /// <summary>
        /// Volumes
        /// </summary>
        VolumesCollection Volumes { get; }

        /// <summary>
        /// Is legacy
        /// </summary>
        bool IsLegacy { get; }

        /// <summary>
        /// Is cluster
        /// </summary>
        bool IsCluster { get; }

        /// <summary>
        /// Cluster type
        /// </summary>
        ClusterTypes ClusterType { get; }

        /// <summary>
        /// Has exchange metadata
        /// </summary>
        bool HasExchangeMetadata { get; }

        /// <summary>
        /// Has sql metadata
        /// </summary>
        bool HasSqlMetadata { get; }

        /// <summary>
        /// Has oracle metadata
        /// </summary>
        bool HasOracleMetadata { get; }

        /// <summary>
        /// Components
        /// </summary>
        VolumeImageComponents VolumeImageComponents { get; }

        /// <summary>
        /// ShadowCopy type if backup volume image
        /// </summary>
        ShadowCopyType ShadowCopyType { get; }

        /// <summary>
        /// Returns a hash of all available metadata of this image
        /// </summary>
        /// <returns></returns>
        int GetVolumeImageHash();

        /// <summary>
        /// Lock image
        /// </summary>
        /// <param name="lockPurposeFlags"></param>
        /// <returns></returns>
        IVolumeImageLock LockImage(VolumeImageLockPurposeFlags lockPurposeFlags);

        /// <summary>
        /// Lock image and all its predecessors
        /// </summary>
        /// <param name="lockPurposeFlags"></param>
        /// <returns></returns>
        IVolumeImageLock LockChain(VolumeImageLockPurposeFlags lockPurposeFlags);

        /// <summary>
        /// Write-pin image
        /// </summary>
        void PinWritableVersion();

        /// <summary>
        /// Write-unpin image
        /// </summary>
        void UnpinWritableVersion();

        /// <summary>
        /// Get info
        /// </summary>
        /// <returns></returns>
        VolumeImageInfo GetInfo();

        /// <summary>
        /// Get summary
        /// </summary>
        /// <returns></returns>
        VolumeImageSummaryInfo GetSummaryInfo();

        /// <summary>
        /// Checks whether the image is an ancestor to another image or not.
        /// </summary>
        /// <param name="olderVolumeImage"></param>
        /// <returns></returns>
        bool IsAncestor(IVolumeImage olderVolumeImage);

        /// <summary>
        /// Mounts image as read only
        /// </summary>
        /// <param name="includePreviousWrites"></param>
        /// <param name="mountFlags"></param>
        /// <returns></returns>
        IVolumeImageReadOnlyMount MountReadOnly(bool includePreviousWrites, MountFlags? mountFlags = null);

        /// <summary>
        /// Mounts image as partial read only
        /// </summary>
        /// <param name="startEpoch"></param>
        /// <param name="currentEpoch"></param>
        /// <param name="mountFlags"></param>
        /// <returns></returns>
        IVolumeImageReadOnlyPartialMount MountReadOnlyPartially(uint startEpoch, uint currentEpoch, MountFlags? mountFlags = null);

        /// <summary>
        /// Mounts image as writable
        /// </summary>
        /// <param name="pinOnCreate"></param>
        /// <param name="mountFlags"></param>
        /// <returns></returns>
        IVolumeImageWritableMount MountWritable(bool pinOnCreate = false, MountFlags? mountFlags = null);

        /// <summary>
        /// Mounts image as read only raw device
        /// </summary>
        /// <returns></returns>
        IVolumeImageReadOnlyRawMount MountReadOnlyRaw();

        /// <summary>
        /// Mounts image as read only raw device with full content
        /// </summary>
        /// <returns></returns>
        IVolumeImageReadOnlyFullRawMount MountReadOnlyFullRaw();

        /// <summary>
        /// Wait for writable dismounting
        /// </summary>
        void WaitForWritableDismount();

        /// <summary>
        /// Extract a list of changed blocks
        /// </summary>
        /// <param name="olderVolumeImage"></param>
        /// <param name="includePreviousWrites"></param>
        /// <returns></returns>
        Replay.Common.Containers.Contracts.Collections.IBitmap GetChangedBlocksSince(IVolumeImage olderVolumeImage, bool includePreviousWrites);

        /// <summary>
        /// Gets the closure of all VIFs from the current to the first in chain
        /// </summary>
        /// <returns></returns>
        IEnumerable<IVolumeImage> GetImageChain();

        /// <summary>
        /// Writes header
        /// </summary>
        /// <param name="header"></param>
        void WriteHeader(VolumeImageHeader header);

        /// <summary>
        /// Reads header
        /// </summary>
        /// <returns></returns>
        VolumeImageHeader ReadHeader();

        /// <summary>
        /// Updates header
        /// </summary>
        /// <param name="headerUpdateAction"></param>
        void UpdateHeader(Func<VolumeImageHeader, bool> headerUpdateAction);

        /// <summary>
        /// Updates header
        /// </summary>
        /// <param name="headerUpdateAction"></param>
        void UpdateHeader(Action<VolumeImageHeader> headerUpdateAction);

        /// <summary>
        /// Reads custom metadata
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <returns></returns>
        T ReadCustomMetadata<T>(string name);
    }
}

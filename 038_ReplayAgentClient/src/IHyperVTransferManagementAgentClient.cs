/*
 * Declares the client contract for pulling backup data from a Hyper-V host. TakeSnapshot takes a
 * request alone. Most other calls are keyed by a snapshotSetId string, often with a volume name,
 * to read that snapshot's physical disks, shadow copy files, driver metadata, changed or allocated
 * block streams, virtual disk paths, configuration files and excluded files, and to set driver
 * metadata and volume enablement. Calls such as KeepSessionAlive, ClearBitmaps, DeleteShadowCopy
 * and DeleteSnapshot act on the whole snapshot set. Every operation has a Start-prefixed Task
 * twin, and several reads also have a Cached form taking a knownETag.
 */
namespace Replay.Agent.Client
{
    using System.Threading.Tasks;
    using WCFClientBase;

    public interface IHyperVTransferManagementAgentClient
    {
        void ResetConnection();

        /// <summary>
        /// Only TakeSnapshot, SetGlobalVolumeEnablement, FindIncompatibleProducts and
        /// CancelSnapshot among the transfer calls take no snapshotSetId.
        /// </summary>
        Replay.Agent.Contracts.HyperV.Transfer.TakeSnapshotHyperVResponse TakeSnapshot(
            Replay.Agent.Contracts.HyperV.Transfer.TakeSnapshotHyperVRequest request);

        Task<Replay.Agent.Contracts.HyperV.Transfer.TakeSnapshotHyperVResponse> StartTakeSnapshot(
            Replay.Agent.Contracts.HyperV.Transfer.TakeSnapshotHyperVRequest request);

        /// <summary>
        /// Deletion pairs the snapshotSetId with a DeleteSnapshotRequest. DeleteShadowCopy further
        /// down is a separate call with its own flag.
        /// </summary>
        void DeleteSnapshot(
            string snapshotSetId,
            Replay.Agent.Contracts.Transfer.DeleteSnapshotRequest request);

        Task StartDeleteSnapshot(
            string snapshotSetId,
            Replay.Agent.Contracts.Transfer.DeleteSnapshotRequest request);

        /// <summary>
        /// Keyed by snapshotSetId here, whereas the direct-to-target client declares
        /// KeepSessionAlive with no arguments.
        /// </summary>
        void KeepSessionAlive(
            string snapshotSetId);

        Task StartKeepSessionAlive(
            string snapshotSetId);

        Replay.Agent.Contracts.Transfer.VolumePhysicalDisksCollection GetVolumePhysicalDisks(
            string snapshotSetId,
            string volumeName);

        Task<Replay.Agent.Contracts.Transfer.VolumePhysicalDisksCollection>
            StartGetVolumePhysicalDisks(
                string snapshotSetId,
                string volumeName);

        /// <summary>
        /// Cached forms repeat the plain call's keys and add knownETag last. The same shape recurs
        /// for shadow copy files, the VSS error check and virtual disk paths.
        /// </summary>
        CachedResponse<Replay.Agent.Contracts.Transfer.VolumePhysicalDisksCollection> CachedGetVolumePhysicalDisks(
            string snapshotSetId,
            string volumeName,
            string knownETag);

        Task<CachedResponse<Replay.Agent.Contracts.Transfer.VolumePhysicalDisksCollection>>
            StartCachedGetVolumePhysicalDisks(
                string snapshotSetId,
                string volumeName,
                string knownETag);

        Replay.Common.Contracts.Transfer.ShadowCopyFilesCollection
            GetShadowCopyFile(
                string snapshotSetId,
                string volumeName);

        Task<Replay.Common.Contracts.Transfer.ShadowCopyFilesCollection>
            StartGetShadowCopyFile(
                string snapshotSetId,
                string volumeName);

        CachedResponse<Replay.Common.Contracts.Transfer.ShadowCopyFilesCollection> CachedGetShadowCopyFile(
            string snapshotSetId,
            string volumeName,
            string knownETag);

        Task<CachedResponse<Replay.Common.Contracts.Transfer.ShadowCopyFilesCollection>>
            StartCachedGetShadowCopyFile(
                string snapshotSetId,
                string volumeName,
                string knownETag);

        /// <summary>
        /// GetDriverMetadata and GetVolumeChangedBlocks take the same three values (snapshot set,
        /// volume name and VolumeFilesCollection), so a caller can pass one set of arguments to
        /// both.
        /// </summary>
        Replay.Agent.Contracts.Transfer.DriverMetadata GetDriverMetadata(
            string snapshotSetId,
            string volumeName,
            Replay.Common.Contracts.Virtualization.HyperV.VolumeFilesCollection volumeFiles);

        Task<Replay.Agent.Contracts.Transfer.DriverMetadata> StartGetDriverMetadata(
            string snapshotSetId,
            string volumeName,
            Replay.Common.Contracts.Virtualization.HyperV.VolumeFilesCollection volumeFiles);

        /// <summary>
        /// Changed blocks come back as a raw Stream rather than a data contract, and so do
        /// allocated blocks below.
        /// </summary>
        System.IO.Stream GetVolumeChangedBlocks(
            string snapshotSetId,
            string volumeName,
            Replay.Common.Contracts.Virtualization.HyperV.VolumeFilesCollection volumeFiles);

        Task<System.IO.Stream> StartGetVolumeChangedBlocks(
            string snapshotSetId,
            string volumeName,
            Replay.Common.Contracts.Virtualization.HyperV.VolumeFilesCollection volumeFiles);

        /// <summary>
        /// Unlike the changed-blocks call, this one needs no VolumeFilesCollection, only the
        /// snapshot set and volume name.
        /// </summary>
        System.IO.Stream GetVolumeAllocatedBlocks(
            string snapshotSetId,
            string volumeName);

        Task<System.IO.Stream> StartGetVolumeAllocatedBlocks(
            string snapshotSetId,
            string volumeName);

        /// <summary>
        /// Takes the same DriverMetadata type that the three driver-metadata getters return, so
        /// metadata read out can be written back per volume.
        /// </summary>
        void SetDriverMetadata(
            string snapshotSetId,
            string volumeName,
            Replay.Agent.Contracts.Transfer.DriverMetadata driverMetadata);

        Task StartSetDriverMetadata(
            string snapshotSetId,
            string volumeName,
            Replay.Agent.Contracts.Transfer.DriverMetadata driverMetadata);

        /// <summary>
        /// Scoped to one snapshot set and volume. SetGlobalVolumeEnablement below drops the
        /// snapshotSetId and applies by volume name alone.
        /// </summary>
        void SetVolumeEnablement(
            string snapshotSetId,
            string volumeName,
            Replay.Agent.Contracts.Transfer.VolumeEnablement enablement);

        Task StartSetVolumeEnablement(
            string snapshotSetId,
            string volumeName,
            Replay.Agent.Contracts.Transfer.VolumeEnablement enablement);

        void SetGlobalVolumeEnablement(
            string volumeName,
            Replay.Agent.Contracts.Transfer.VolumeEnablement enablement);

        Task StartSetGlobalVolumeEnablement(
            string volumeName,
            Replay.Agent.Contracts.Transfer.VolumeEnablement enablement);

        /// <summary>
        /// Keyed by snapshot set and volume name, like the per-volume setters above.
        /// </summary>
        void DeleteChangeLogsAndMarkClean(
            string snapshotSetId,
            string volumeName);

        Task StartDeleteChangeLogsAndMarkClean(
            string snapshotSetId,
            string volumeName);

        /// <summary>
        /// Sends the caller's known list and receives a collection of the same
        /// IncompatibleProductCollection type back.
        /// </summary>
        Replay.Common.Contracts.Transfer.IncompatibleProductCollection FindIncompatibleProducts(
            Replay.Common.Contracts.Transfer.IncompatibleProductCollection knownIncompatibleProducts);

        Task<Replay.Common.Contracts.Transfer.IncompatibleProductCollection> StartFindIncompatibleProducts(
            Replay.Common.Contracts.Transfer.IncompatibleProductCollection knownIncompatibleProducts);

        /// <summary>
        /// Takes the same VolumesProtectionRequest and returns the same ProtectedVolumesCollection
        /// as ProtectVirtualMachineVolumes in the protection client, but adds a snapshotSetId.
        /// </summary>
        Replay.Agent.Contracts.HyperV.Protection.ProtectedVolumesCollection UpdateProtectedVolumeFiles(
            string snapshotSetId,
            Replay.Agent.Contracts.HyperV.Protection.VolumesProtectionRequest request);

        Task<Replay.Agent.Contracts.HyperV.Protection.ProtectedVolumesCollection> StartUpdateProtectedVolumeFiles(
            string snapshotSetId,
            Replay.Agent.Contracts.HyperV.Protection.VolumesProtectionRequest request);

        /// <summary>
        /// Acts on the whole snapshot set, with no volume name.
        /// </summary>
        void ClearBitmaps(
            string snapshotSetId);

        Task StartClearBitmaps(
            string snapshotSetId);

        /// <summary>
        /// Cluster and shared-folder driver metadata differ only in request type. Both return
        /// DriverMetadata and take no volume name.
        /// </summary>
        Replay.Agent.Contracts.Transfer.DriverMetadata GetClusterDriverMetadata(
            string snapshotSetId,
            Replay.Common.Contracts.Virtualization.HyperV.HyperVClusterMetadataRequest request);

        Task<Replay.Agent.Contracts.Transfer.DriverMetadata>
            StartGetClusterDriverMetadata(
                string snapshotSetId,
                Replay.Common.Contracts.Virtualization.HyperV.HyperVClusterMetadataRequest request);

        Replay.Agent.Contracts.Transfer.DriverMetadata GetSharedFolderDriverMetadata(
            string snapshotSetId,
            Replay.Common.Contracts.Virtualization.HyperV.HyperVSharedFolderMetadataRequest request);

        Task<Replay.Agent.Contracts.Transfer.DriverMetadata>
            StartGetSharedFolderDriverMetadata(
                string snapshotSetId,
                Replay.Common.Contracts.Virtualization.HyperV.HyperVSharedFolderMetadataRequest request);

        /// <summary>
        /// Returns a plain bool, and its cached form below wraps that bool in
        /// CachedResponse&lt;bool&gt;.
        /// </summary>
        bool IsAnyVssErrorDuringTransfer(
            string snapshotSetId);

        Task<bool> StartIsAnyVssErrorDuringTransfer(
            string snapshotSetId);

        CachedResponse<bool> CachedIsAnyVssErrorDuringTransfer(
            string snapshotSetId,
            string knownETag);

        Task<CachedResponse<bool>> StartCachedIsAnyVssErrorDuringTransfer(
            string snapshotSetId,
            string knownETag);

        /// <summary>
        /// isBackupSucceeded is typed as a string rather than a bool, so callers pass it in text
        /// form.
        /// </summary>
        void DeleteShadowCopy(
            string snapshotSetId,
            string isBackupSucceeded);

        Task StartDeleteShadowCopy(
            string snapshotSetId,
            string isBackupSucceeded);

        /// <summary>
        /// The volume parameter here is named volumeGuidName, where the other per-volume calls use
        /// volumeName.
        /// </summary>
        Replay.Common.Contracts.CollectionDataContracts.StringCollection GetVirtualDiskPaths(
            string snapshotSetId, string volumeGuidName);

        Task<Replay.Common.Contracts.CollectionDataContracts.StringCollection> StartGetVirtualDiskPaths(
            string snapshotSetId, string volumeGuidName);

        CachedResponse<Replay.Common.Contracts.CollectionDataContracts.StringCollection> CachedGetVirtualDiskPaths(
            string snapshotSetId,
            string volumeGuidName,
            string knownETag);

        Task<CachedResponse<Replay.Common.Contracts.CollectionDataContracts.StringCollection>>
            StartCachedGetVirtualDiskPaths(
                string snapshotSetId,
                string volumeGuidName,
                string knownETag);

        /// <summary>
        /// Keyed by virtualMachineId rather than snapshotSetId, so it can be called without a
        /// snapshot set id.
        /// </summary>
        void CancelSnapshot(
            string virtualMachineId);

        Task StartCancelSnapshot(
            string virtualMachineId);

        /// <summary>
        /// Configuration files and excluded files are both read per snapshot set, with no volume
        /// name.
        /// </summary>
        Replay.Common.Contracts.Virtualization.VirtualMachineConfigurationFileCollection
            GetVirtualMachineConfigurationFiles(
                string snapshotSetId);

        Task<Replay.Common.Contracts.Virtualization.VirtualMachineConfigurationFileCollection>
            StartGetVirtualMachineConfigurationFiles(
                string snapshotSetId);

        Replay.Common.Contracts.Transfer.ExcludedFilesCollection GetExcludedFiles(
            string snapshotSetId);

        Task<Replay.Common.Contracts.Transfer.ExcludedFilesCollection> StartGetExcludedFiles(
            string snapshotSetId);
    }
}

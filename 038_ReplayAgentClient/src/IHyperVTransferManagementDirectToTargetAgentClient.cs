/*
 * Declares the client contract for a Hyper-V transfer that also drives an O3E device. It repeats
 * the snapshot, block-stream, driver-metadata, enablement and shadow-copy-file calls of
 * IHyperVTransferManagementAgentClient. It lacks that client's ClearBitmaps, VSS error check,
 * virtual disk paths, cluster and shared-folder metadata, and configuration and excluded files
 * calls. Its additions connect a snapshot set to an O3E device, start a per-volume data transfer,
 * poll progress and cancel. Calls are keyed by snapshotSetId and, for volume work, a volume name,
 * and each has a Start-prefixed Task twin.
 */
namespace Replay.Agent.Client
{
    using System.Threading.Tasks;
    using WCFClientBase;

    public interface IHyperVTransferManagementDirectToTargetAgentClient
    {
        void ResetConnection();

        /// <summary>
        /// Takes only a request and returns a TakeSnapshotHyperVResponse, matching the other
        /// transfer client's signature.
        /// </summary>
        Replay.Agent.Contracts.HyperV.Transfer.TakeSnapshotHyperVResponse TakeSnapshot(
            Replay.Agent.Contracts.HyperV.Transfer.TakeSnapshotHyperVRequest request);

        Task<Replay.Agent.Contracts.HyperV.Transfer.TakeSnapshotHyperVResponse> StartTakeSnapshot(
            Replay.Agent.Contracts.HyperV.Transfer.TakeSnapshotHyperVRequest request);

        void DeleteSnapshot(
            string snapshotSetId,
            Replay.Agent.Contracts.Transfer.DeleteSnapshotRequest request);

        Task StartDeleteSnapshot(
            string snapshotSetId,
            Replay.Agent.Contracts.Transfer.DeleteSnapshotRequest request);

        /// <summary>
        /// Takes no snapshotSetId here, unlike the other transfer client, so the call does not name
        /// which snapshot set it refers to.
        /// </summary>
        void KeepSessionAlive();

        Task StartKeepSessionAlive();

        Replay.Agent.Contracts.Transfer.VolumePhysicalDisksCollection GetVolumePhysicalDisks(
            string snapshotSetId,
            string volumeName);

        Task<Replay.Agent.Contracts.Transfer.VolumePhysicalDisksCollection>
            StartGetVolumePhysicalDisks(
                string snapshotSetId,
                string volumeName);

        /// <summary>
        /// Adds knownETag after the plain call's snapshot set and volume name, and wraps the result
        /// in CachedResponse.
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

        /// <summary>
        /// Needs the snapshot set, volume name and VolumeFilesCollection, the same three values
        /// GetVolumeChangedBlocks takes below.
        /// </summary>
        Replay.Agent.Contracts.Transfer.DriverMetadata GetDriverMetadata(
            string snapshotSetId, string volumeName,
            Replay.Common.Contracts.Virtualization.HyperV.VolumeFilesCollection volumeFiles);

        Task<Replay.Agent.Contracts.Transfer.DriverMetadata>
            StartGetDriverMetadata(
                string snapshotSetId, string volumeName,
                Replay.Common.Contracts.Virtualization.HyperV.VolumeFilesCollection volumeFiles);

        /// <summary>
        /// Block data returns as a raw Stream. The allocated-blocks call that follows needs no
        /// VolumeFilesCollection.
        /// </summary>
        System.IO.Stream GetVolumeChangedBlocks(
            string snapshotSetId,
            string volumeName,
            Replay.Common.Contracts.Virtualization.HyperV.VolumeFilesCollection volumeFiles);

        Task<System.IO.Stream>
            StartGetVolumeChangedBlocks(
                string snapshotSetId,
                string volumeName,
                Replay.Common.Contracts.Virtualization.HyperV.VolumeFilesCollection volumeFiles);

        System.IO.Stream GetVolumeAllocatedBlocks(
            string snapshotSetId,
            string volumeName);

        Task<System.IO.Stream> StartGetVolumeAllocatedBlocks(
            string snapshotSetId,
            string volumeName);

        /// <summary>
        /// Accepts the DriverMetadata type that GetDriverMetadata returns, so metadata can be
        /// written back per volume.
        /// </summary>
        void SetDriverMetadata(
            string snapshotSetId,
            string volumeName,
            Replay.Agent.Contracts.Transfer.DriverMetadata driverMetadata);

        Task StartSetDriverMetadata(
            string snapshotSetId,
            string volumeName,
            Replay.Agent.Contracts.Transfer.DriverMetadata driverMetadata);

        void SetVolumeEnablement(
            string snapshotSetId,
            string volumeName,
            Replay.Agent.Contracts.Transfer.VolumeEnablement enablement);

        Task StartSetVolumeEnablement(
            string snapshotSetId,
            string volumeName,
            Replay.Agent.Contracts.Transfer.VolumeEnablement enablement);

        /// <summary>
        /// Unlike SetVolumeEnablement above, this takes no snapshotSetId and applies by volume name
        /// alone.
        /// </summary>
        void SetGlobalVolumeEnablement(
            string volumeName,
            Replay.Agent.Contracts.Transfer.VolumeEnablement enablement);

        Task StartSetGlobalVolumeEnablement(
            string volumeName,
            Replay.Agent.Contracts.Transfer.VolumeEnablement enablement);

        void DeleteChangeLogsAndMarkClean(
            string snapshotSetId,
            string volumeName);

        Task StartDeleteChangeLogsAndMarkClean(
            string snapshotSetId,
            string volumeName);

        Replay.Common.Contracts.Transfer.IncompatibleProductCollection FindIncompatibleProducts(
            Replay.Common.Contracts.Transfer.IncompatibleProductCollection knownIncompatibleProducts);

        Task<Replay.Common.Contracts.Transfer.IncompatibleProductCollection> StartFindIncompatibleProducts(
            Replay.Common.Contracts.Transfer.IncompatibleProductCollection knownIncompatibleProducts);

        /// <summary>
        /// Same request and result types as the other transfer client's UpdateProtectedVolumeFiles,
        /// keyed by snapshotSetId.
        /// </summary>
        Replay.Agent.Contracts.HyperV.Protection.ProtectedVolumesCollection UpdateProtectedVolumeFiles(
            string snapshotSetId,
            Replay.Agent.Contracts.HyperV.Protection.VolumesProtectionRequest request);

        Task<Replay.Agent.Contracts.HyperV.Protection.ProtectedVolumesCollection> StartUpdateProtectedVolumeFiles(
            string snapshotSetId,
            Replay.Agent.Contracts.HyperV.Protection.VolumesProtectionRequest request);

        /// <summary>
        /// Passes O3EConnectionParameters for a whole snapshot set, while StartDataTransfer below
        /// supplies O3EVolumeTransferParameters per volume under the same snapshotSetId.
        /// </summary>
        void ConnectToO3EDevice(
            string snapshotSetId,
            Replay.Agent.Contracts.Transfer.O3EConnectionParameters connectionInfo);

        Task StartConnectToO3EDevice(
            string snapshotSetId,
            Replay.Agent.Contracts.Transfer.O3EConnectionParameters connectionInfo);

        /// <summary>
        /// Despite its Start prefix this is the synchronous call. Its Task twin is
        /// StartStartDataTransfer.
        /// </summary>
        void StartDataTransfer(
            string snapshotSetId,
            string volumeName,
            Replay.Agent.Contracts.Transfer.O3EVolumeTransferParameters transferInfo);

        Task StartStartDataTransfer(
            string snapshotSetId,
            string volumeName,
            Replay.Agent.Contracts.Transfer.O3EVolumeTransferParameters transferInfo);

        /// <summary>
        /// Progress is read for the whole snapshot set, not per volume, while CancelDataTransfer
        /// below needs the volume name too.
        /// </summary>
        Replay.Agent.Contracts.Transfer.TransferProgressInfo
            GetDataTransferProgress(
                string snapshotSetId);

        Task<Replay.Agent.Contracts.Transfer.TransferProgressInfo>
            StartGetDataTransferProgress(
                string snapshotSetId);

        /// <summary>
        /// Takes the ETag the caller already holds and wraps the TransferProgressInfo in
        /// CachedResponse.
        /// </summary>
        CachedResponse<Replay.Agent.Contracts.Transfer.TransferProgressInfo> CachedGetDataTransferProgress(
            string snapshotSetId,
            string knownETag);

        Task<CachedResponse<Replay.Agent.Contracts.Transfer.TransferProgressInfo>>
            StartCachedGetDataTransferProgress(
                string snapshotSetId,
                string knownETag);

        /// <summary>
        /// Cancels per volume within a snapshot set, matching how StartDataTransfer started it.
        /// </summary>
        void CancelDataTransfer(
            string snapshotSetId,
            string volumeName);

        Task StartCancelDataTransfer(
            string snapshotSetId,
            string volumeName);

        Replay.Common.Contracts.Transfer.ShadowCopyFilesCollection
            GetShadowCopyFile(
                string snapshotSetId,
                string volumeName);

        Task<Replay.Common.Contracts.Transfer.ShadowCopyFilesCollection>
            StartGetShadowCopyFile(
                string snapshotSetId,
                string volumeName);

        /// <summary>
        /// Adds knownETag after the snapshot set and volume name, like the other cached reads here.
        /// </summary>
        CachedResponse<Replay.Common.Contracts.Transfer.ShadowCopyFilesCollection> CachedGetShadowCopyFile(
            string snapshotSetId,
            string volumeName,
            string knownETag);

        Task<CachedResponse<Replay.Common.Contracts.Transfer.ShadowCopyFilesCollection>>
            StartCachedGetShadowCopyFile(
                string snapshotSetId,
                string volumeName,
                string knownETag);
    }
}

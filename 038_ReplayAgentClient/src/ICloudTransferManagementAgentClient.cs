/*
 * Client contract for snapshot transfer on an agent: connecting a snapshot set to the cloud,
 * starting and tracking per-volume data transfer, taking and deleting snapshots, and reading
 * per-volume physical disks, shadow-copy files and driver metadata. It can also stream changed or
 * allocated blocks, set driver metadata and volume enablement, delete change logs and look for
 * incompatible products. Most calls are keyed by a snapshotSetId string and, for per-volume work,
 * a volumeName. Every operation other than ResetConnection has a blocking form and a
 * Task-returning Start form. Only GetDataTransferProgress, GetVolumePhysicalDisks,
 * GetShadowCopyFile and GetDriverMetadata add Cached forms with a knownETag.
 */
using System.Threading.Tasks;
using Replay.Common.Contracts.Transfer;
using Replay.Agent.Contracts.Transfer;
using WCFClientBase;

namespace Replay.Agent.Client
{
    public interface ICloudTransferManagementAgentClient
    {
        void ResetConnection();
        void ConnectToCloud(string snapshotSetId, CloudConnectionParameters connectionInfo);
        Task StartConnectToCloud(string snapshotSetId, CloudConnectionParameters connectionInfo);
        void StartDataTransfer(string snapshotSetId, string volumeName, CloudVolumeTransferParameters transferInfo);
        /// <summary>
        /// The Start prefix on StartDataTransfer gives the doubled name of its Task-returning form,
        /// which takes the same snapshot set, volume and transfer parameters.
        /// </summary>
        Task StartStartDataTransfer(string snapshotSetId, string volumeName, CloudVolumeTransferParameters transferInfo);
        TransferProgressInfo GetDataTransferProgress(string snapshotSetId);
        Task<TransferProgressInfo> StartGetDataTransferProgress(string snapshotSetId);
        CachedResponse<TransferProgressInfo> CachedGetDataTransferProgress(string snapshotSetId, string knownETag);
        Task<CachedResponse<TransferProgressInfo>> StartCachedGetDataTransferProgress(string snapshotSetId, string knownETag);
        /// <summary>
        /// TakeSnapshot takes a request object instead of a snapshotSetId and has no Cached form,
        /// so each call goes to the agent.
        /// </summary>
        TakeSnapshotResponse TakeSnapshot(TakeSnapshotRequest request);
        Task<TakeSnapshotResponse> StartTakeSnapshot(TakeSnapshotRequest request);
        void DeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request);
        Task StartDeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request);
        /// <summary>
        /// KeepSessionAlive takes no arguments, so it names no snapshot set or volume.
        /// </summary>
        void KeepSessionAlive();
        Task StartKeepSessionAlive();
        VolumePhysicalDisksCollection GetVolumePhysicalDisks(string snapshotSetId, string volumeName);
        Task<VolumePhysicalDisksCollection> StartGetVolumePhysicalDisks(string snapshotSetId, string volumeName);
        CachedResponse<VolumePhysicalDisksCollection> CachedGetVolumePhysicalDisks(string snapshotSetId, string volumeName, string knownETag);
        Task<CachedResponse<VolumePhysicalDisksCollection>> StartCachedGetVolumePhysicalDisks(string snapshotSetId, string volumeName, string knownETag);
        ShadowCopyFilesCollection GetShadowCopyFile(string snapshotSetId, string volumeName);
        Task<ShadowCopyFilesCollection> StartGetShadowCopyFile(string snapshotSetId, string volumeName);
        CachedResponse<ShadowCopyFilesCollection> CachedGetShadowCopyFile(string snapshotSetId, string volumeName, string knownETag);
        Task<CachedResponse<ShadowCopyFilesCollection>> StartCachedGetShadowCopyFile(string snapshotSetId, string volumeName, string knownETag);
        DriverMetadata GetDriverMetadata(string snapshotSetId, string volumeName);
        Task<DriverMetadata> StartGetDriverMetadata(string snapshotSetId, string volumeName);
        CachedResponse<DriverMetadata> CachedGetDriverMetadata(string snapshotSetId, string volumeName, string knownETag);
        Task<CachedResponse<DriverMetadata>> StartCachedGetDriverMetadata(string snapshotSetId, string volumeName, string knownETag);
        /// <summary>
        /// Returns a raw Stream instead of a typed contract, so callers read the block data from it
        /// directly; neither block read has a Cached form.
        /// </summary>
        System.IO.Stream GetVolumeChangedBlocks(string snapshotSetId, string volumeName);
        Task<System.IO.Stream> StartGetVolumeChangedBlocks(string snapshotSetId, string volumeName);
        System.IO.Stream GetVolumeAllocatedBlocks(string snapshotSetId, string volumeName);
        Task<System.IO.Stream> StartGetVolumeAllocatedBlocks(string snapshotSetId, string volumeName);
        void SetDriverMetadata(string snapshotSetId, string volumeName, DriverMetadata driverMetadata);
        Task StartSetDriverMetadata(string snapshotSetId, string volumeName, DriverMetadata driverMetadata);
        void SetVolumeEnablement(string snapshotSetId, string volumeName, VolumeEnablement enablement);
        Task StartSetVolumeEnablement(string snapshotSetId, string volumeName, VolumeEnablement enablement);
        /// <summary>
        /// Unlike SetVolumeEnablement above, this takes only a volumeName and no snapshotSetId.
        /// </summary>
        void SetGlobalVolumeEnablement(string volumeName, VolumeEnablement enablement);
        Task StartSetGlobalVolumeEnablement(string volumeName, VolumeEnablement enablement);
        void DeleteChangeLogsAndMarkClean(string snapshotSetId, string volumeName);
        Task StartDeleteChangeLogsAndMarkClean(string snapshotSetId, string volumeName);
        /// <summary>
        /// Takes the collection of products the caller already knows as incompatible and returns an
        /// IncompatibleProductCollection.
        /// </summary>
        IncompatibleProductCollection FindIncompatibleProducts(IncompatibleProductCollection knownIncompatibleProducts);
        Task<IncompatibleProductCollection> StartFindIncompatibleProducts(IncompatibleProductCollection knownIncompatibleProducts);
    }
}

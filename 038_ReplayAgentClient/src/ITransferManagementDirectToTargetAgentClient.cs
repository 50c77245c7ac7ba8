/*
 * Declares the calls a caller can make for snapshots, volume metadata, block data and O3E
 * transfers; most of them are addressed by a snapshot set id and a volume name, both passed as
 * strings. Every operation except ResetConnection comes in two forms: a blocking method and a
 * Task-returning twin whose name adds a Start prefix. Four reads also have Cached forms, which
 * take a knownETag string and return a CachedResponse wrapper. Changed blocks, allocated blocks
 * and the written bitmap come back as a raw Stream, not a typed contract.
 */
using System.Threading.Tasks;
using WCFClientBase;
using Replay.Common.Contracts.Transfer;
using Replay.Agent.Contracts.Transfer;
using Replay.Agent.Contracts.Transfer.SelfBackup;

namespace Replay.Agent.Client
{
    public interface ITransferManagementDirectToTargetAgentClient
    {
        /// <summary>
        /// ResetConnection takes no arguments and, unlike every other member here, has no
        /// Task-returning twin.
        /// </summary>
        void ResetConnection();

        TakeSnapshotResponse TakeSnapshot(TakeSnapshotRequest request);
        System.Threading.Tasks.Task<TakeSnapshotResponse> StartTakeSnapshot(TakeSnapshotRequest request);

        /// <summary>
        /// The snapshot set id is a separate argument next to the request object, so callers must
        /// supply it even when they also build a DeleteSnapshotRequest.
        /// </summary>
        void DeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request);
        System.Threading.Tasks.Task StartDeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request);

        void KeepSessionAlive();
        System.Threading.Tasks.Task StartKeepSessionAlive();

        VolumePhysicalDisksCollection GetVolumePhysicalDisks(string snapshotSetId, string volumeName);
        System.Threading.Tasks.Task<VolumePhysicalDisksCollection> StartGetVolumePhysicalDisks(string snapshotSetId, string volumeName);
        /// <summary>
        /// Besides the normal arguments, this takes a knownETag string and wraps the result in
        /// CachedResponse, so callers unwrap it instead of receiving the bare collection.
        /// </summary>
        CachedResponse<VolumePhysicalDisksCollection> CachedGetVolumePhysicalDisks(string snapshotSetId, string volumeName, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<VolumePhysicalDisksCollection>> StartCachedGetVolumePhysicalDisks(string snapshotSetId, string volumeName, string knownETag);

        DriverMetadata GetDriverMetadata(string snapshotSetId, string volumeName);
        System.Threading.Tasks.Task<DriverMetadata> StartGetDriverMetadata(string snapshotSetId, string volumeName);
        CachedResponse<DriverMetadata> CachedGetDriverMetadata(string snapshotSetId, string volumeName, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<DriverMetadata>> StartCachedGetDriverMetadata(string snapshotSetId, string volumeName, string knownETag);

        /// <summary>
        /// The result is an untyped Stream; no contract type here describes its layout, so decoding
        /// the changed-block data rests with the caller.
        /// </summary>
        System.IO.Stream GetVolumeChangedBlocks(string snapshotSetId, string volumeName);
        System.Threading.Tasks.Task<System.IO.Stream> StartGetVolumeChangedBlocks(string snapshotSetId, string volumeName);

        System.IO.Stream GetVolumeAllocatedBlocks(string snapshotSetId, string volumeName);
        System.Threading.Tasks.Task<System.IO.Stream> StartGetVolumeAllocatedBlocks(string snapshotSetId, string volumeName);

        void SetDriverMetadata(string snapshotSetId, string volumeName, DriverMetadata driverMetadata);
        System.Threading.Tasks.Task StartSetDriverMetadata(string snapshotSetId, string volumeName, DriverMetadata driverMetadata);

        void SetVolumeEnablement(string snapshotSetId, string volumeName, VolumeEnablement enablement);
        System.Threading.Tasks.Task StartSetVolumeEnablement(string snapshotSetId, string volumeName, VolumeEnablement enablement);

        /// <summary>
        /// Unlike SetVolumeEnablement, this takes no snapshotSetId and names the volume alone.
        /// </summary>
        void SetGlobalVolumeEnablement(string volumeName, VolumeEnablement enablement);
        System.Threading.Tasks.Task StartSetGlobalVolumeEnablement(string volumeName, VolumeEnablement enablement);

        void DeleteChangeLogsAndMarkClean(string snapshotSetId, string volumeName);
        System.Threading.Tasks.Task StartDeleteChangeLogsAndMarkClean(string snapshotSetId, string volumeName);

        /// <summary>
        /// Takes and returns the same collection type, so the caller passes in the products it
        /// already knows and gets a collection back.
        /// </summary>
        IncompatibleProductCollection FindIncompatibleProducts(IncompatibleProductCollection knownIncompatibleProducts);
        System.Threading.Tasks.Task<IncompatibleProductCollection> StartFindIncompatibleProducts(IncompatibleProductCollection knownIncompatibleProducts);

        /// <summary>
        /// The connection parameters are given per snapshot set, while the transfer parameters in
        /// StartDataTransfer are given per volume.
        /// </summary>
        void ConnectToO3EDevice(string snapshotSetId, O3EConnectionParameters connectionInfo);
        System.Threading.Tasks.Task StartConnectToO3EDevice(string snapshotSetId, O3EConnectionParameters connectionInfo);

        /// <summary>
        /// Despite its Start prefix, this is the blocking form that returns void; its
        /// Task-returning twin is StartStartDataTransfer.
        /// </summary>
        void StartDataTransfer(string snapshotSetId, string volumeName, O3EVolumeTransferParameters transferInfo);
        System.Threading.Tasks.Task StartStartDataTransfer(string snapshotSetId, string volumeName, O3EVolumeTransferParameters transferInfo);

        /// <summary>
        /// The request names only the snapshot set, while StartDataTransfer and CancelDataTransfer
        /// also take a volume name.
        /// </summary>
        TransferProgressInfo GetDataTransferProgress(string snapshotSetId);
        System.Threading.Tasks.Task<TransferProgressInfo> StartGetDataTransferProgress(string snapshotSetId);
        CachedResponse<TransferProgressInfo> CachedGetDataTransferProgress(string snapshotSetId, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<TransferProgressInfo>> StartCachedGetDataTransferProgress(string snapshotSetId, string knownETag);

        void CancelDataTransfer(string snapshotSetId, string volumeName);
        System.Threading.Tasks.Task StartCancelDataTransfer(string snapshotSetId, string volumeName);

        System.IO.Stream GetWrittenIndividualSnapshotBitmap(string snapshotSetId, string volumeName);
        System.Threading.Tasks.Task<System.IO.Stream> StartGetWrittenIndividualSnapshotBitmap(string snapshotSetId, string volumeName);

        ShadowCopyFilesCollection GetShadowCopyFile(string snapshotSetId, string volumeName);
        System.Threading.Tasks.Task<ShadowCopyFilesCollection> StartGetShadowCopyFile(string snapshotSetId, string volumeName);
        CachedResponse<ShadowCopyFilesCollection> CachedGetShadowCopyFile(string snapshotSetId, string volumeName, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<ShadowCopyFilesCollection>> StartCachedGetShadowCopyFile(string snapshotSetId, string volumeName, string knownETag);
    }
}

/*
 * Client contract for snapshot transfer on a Hyper-V agent: connecting a snapshot set to the
 * cloud, starting a volume's data transfer, taking and deleting snapshots, keeping the session
 * alive and reading transfer progress. It repeats the transfer calls of
 * ICloudTransferManagementAgentClient but has none of that interface's per-volume metadata,
 * block-stream or enablement calls. Each call besides ResetConnection is blocking or
 * Task-returning, and only progress has Cached forms.
 */
using System.Threading.Tasks;
using Replay.Agent.Contracts.HyperV.Transfer;
using Replay.Agent.Contracts.Transfer;
using WCFClientBase;

namespace Replay.Agent.Client
{
    public interface IHyperVCloudTransferManagementAgentClient
    {
        void ResetConnection();
        void ConnectToCloud(string snapshotSetId, CloudConnectionParameters connectionInfo);
        Task StartConnectToCloud(string snapshotSetId, CloudConnectionParameters connectionInfo);
        void StartDataTransfer(string snapshotSetId, string volumeName, CloudVolumeTransferParameters transferInfo);
        Task StartStartDataTransfer(string snapshotSetId, string volumeName, CloudVolumeTransferParameters transferInfo);
        /// <summary>
        /// TakeSnapshot uses the Hyper-V request and response types, while DeleteSnapshot keeps the
        /// shared DeleteSnapshotRequest.
        /// </summary>
        TakeSnapshotHyperVResponse TakeSnapshot(TakeSnapshotHyperVRequest request);
        Task<TakeSnapshotHyperVResponse> StartTakeSnapshot(TakeSnapshotHyperVRequest request);
        void DeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request);
        Task StartDeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request);
        void KeepSessionAlive();
        Task StartKeepSessionAlive();
        TransferProgressInfo GetDataTransferProgress(string snapshotSetId);
        Task<TransferProgressInfo> StartGetDataTransferProgress(string snapshotSetId);
        CachedResponse<TransferProgressInfo> CachedGetDataTransferProgress(string snapshotSetId, string knownETag);
        Task<CachedResponse<TransferProgressInfo>> StartCachedGetDataTransferProgress(string snapshotSetId, string knownETag);
    }
}

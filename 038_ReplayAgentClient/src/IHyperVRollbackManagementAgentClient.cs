/*
 * Declares the client contract for rolling back a Hyper-V virtual machine. A rollback is
 * initialized and started from the same HyperVStartRollbackRequest, then committed or cancelled by
 * virtual machine id. Its mount and dismount status can be polled, optionally with a known ETag.
 * The sync/async pairing gives names such as StartStartRollback for the Task form of
 * StartRollback.
 */
namespace Replay.Agent.Client
{
    using System.Threading.Tasks;
    using WCFClientBase;

    public interface IHyperVRollbackManagementAgentClient
    {
        void ResetConnection();

        Replay.Agent.Contracts.Rollback.RollbackMountDismountStatus GetRollbackMountDismountStatus(
            string virtualMachineId);

        Task<Replay.Agent.Contracts.Rollback.RollbackMountDismountStatus> StartGetRollbackMountDismountStatus(
            string virtualMachineId);

        CachedResponse<Replay.Agent.Contracts.Rollback.RollbackMountDismountStatus>
            CachedGetRollbackMountDismountStatus(
                string virtualMachineId,
                string knownETag);

        Task<CachedResponse<Replay.Agent.Contracts.Rollback.RollbackMountDismountStatus>>
            StartCachedGetRollbackMountDismountStatus(
                string virtualMachineId,
                string knownETag);

        /// <summary>
        /// InitializeRollback and StartRollback accept the same request type, so one request object
        /// can serve both steps.
        /// </summary>
        void InitializeRollback(Replay.Agent.Contracts.HyperV.Rollback.HyperVStartRollbackRequest request);

        Task StartInitializeRollback(Replay.Agent.Contracts.HyperV.Rollback.HyperVStartRollbackRequest request);

        void StartRollback(Replay.Agent.Contracts.HyperV.Rollback.HyperVStartRollbackRequest request);

        Task StartStartRollback(Replay.Agent.Contracts.HyperV.Rollback.HyperVStartRollbackRequest request);

        /// <summary>
        /// Commit and Cancel identify the rollback only by virtualMachineId, not by the original
        /// request.
        /// </summary>
        void CommitRollback(string virtualMachineId);

        Task StartCommitRollback(
            string virtualMachineId);

        void CancelRollback(string virtualMachineId);

        Task StartCancelRollback(string virtualMachineId);

        void DeterminateAutomaticallyAcquiringReplayEngineAddress();

        Task StartDeterminateAutomaticallyAcquiringReplayEngineAddress();
    }
}

namespace Replay.Core.Contracts.HyperV.Agents
{
    using System.Threading;
    using Replay.Core.Contracts.Rollback;

    /// <summary>
    /// Describes operations on the hyper-v rollback service.
    /// </summary>
    public interface IHyperVRollbackAgentClient
    {
        /// <summary>
        /// Initializes the rollback.
        /// </summary>
        /// <param name="rollbackRequest">The rollback request.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        void InitRollback(RollbackJobRequest rollbackRequest, CancellationToken cancellationToken);

        /// <summary>
        /// Finalizes the rollback.
        /// </summary>
        void FinalizeRollback();
    }
}

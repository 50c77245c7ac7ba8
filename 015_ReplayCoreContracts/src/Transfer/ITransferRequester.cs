namespace Replay.Core.Contracts.Transfer
{
    using System;
    using System.Collections.Generic;

    using Common.Contracts.Utilities;

    using Replay.Core.Contracts.Agents;
    using Replay.Common.Contracts.Transfer;

    /// <summary>
    /// Assists with the handling of transfers between agents and repositories.
    /// </summary>
    public interface ITransferRequester
    {
        /// <summary>
        /// Occurs when a transfer is being forced.
        /// </summary>
        event EventHandler<EventArgs<TransferRequest>> Forcing;

        /// <summary>
        /// Request that protection be resumed.
        /// </summary>
        void ResumeProtection(IEnumerable<TransferRequest> requests);

        /// <summary>
        /// Forces an immediate transfer of all scheduled transfers
        /// </summary>
        /// <param name="request">All transfer request.</param>
        /// <returns>Transfer job.</returns>
        TransferJobsInfo ForceAllTransfers(ForceAllTransferRequest request);

        /// <summary>
        /// Forces an immediate transfer of a specific protection group
        /// </summary>
        /// <param name="agent">The agent.</param>
        /// <param name="request">The request.</param>
        /// <returns>An ITransferQueueEntry</returns>
        ITransferQueueEntry ForceTransfer(IProtectedAgent agent, ForceTransferRequest request);

        /// <summary>
        /// Forces an immediate, simultaneous transfer of a set of protection groups.
        /// </summary>
        /// <param name="agent">The agent.</param>
        /// <param name="protectionGroups">The protection group ids.</param>
        void ForceTransfers(
            IProtectedAgent agent,
            IEnumerable<AgentProtectionGroupConfiguration> protectionGroups);

        /// <summary>
        /// Request asynchronous log truncation.
        /// </summary>
        /// <param name="agent">The agent.</param>
        /// <param name="protectionGroup">The protection group id.</param>
        /// <param name="target">Log truncation target.</param>
        /// <param name="nightlyJobTransactionId">Guid nightly job transaction type. Id value means that transfer should include nightly job related part, null otherwise.</param>
        /// <returns>An ITransferQueueEntry</returns>
        ITransferQueueEntry ForceLogTruncation(
            IProtectedAgent agent,
            AgentProtectionGroupConfiguration protectionGroup,
            TargetComponentTypes target,
            Guid? nightlyJobTransactionId = null);

        /// <summary>
        /// Forces a full image transfer of cloud protection group.
        /// </summary>
        /// <param name="agent">The agent for which transfer should be forced.</param>
        /// <param name="protectionGroup">The protection group for transfer should be forced.</param>
        /// <param name="isBaseImage"> Indicate transfer should contain base or incremental TEVO.</param>
        /// <returns>An ITransferQueueEntry</returns>
        ITransferQueueEntry ForceCloudTransfer(
            IProtectedAgent agent,
            AgentProtectionGroupConfiguration protectionGroup,
            bool isBaseImage);
    }
}

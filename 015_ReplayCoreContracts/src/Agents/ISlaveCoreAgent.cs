using System;
using Replay.Core.Contracts.Replication;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents an Agent from replicated core.
    /// </summary>
    public interface ISlaveCoreAgent
    {
        /// <summary>
        /// Gets the replicated from core ID.
        /// </summary>
        Guid ReplicatedFromCoreId { get; }

        /// <summary>
        /// Change agent replicated core information.
        /// </summary>
        /// <param name="info">The core summary info.</param>
        void ChangeAgentReplicatedCoreInfo(RemoteCoreSummaryInfo info);

        /// <summary>
        /// Sets replicated Agent repository.
        /// </summary>
        /// <param name="repositoryId">The repository id.</param>
        void SetReplicatedAgentRepository(Guid repositoryId);

        /// <summary>
        /// Sets the data store status.
        /// </summary>
        /// <param name="enableSafeDataStoring">The value indicating whether data store should be enabled or not.</param>
        void SetAgentDataStoreStatus(bool enableSafeDataStoring);

        /// <summary>
        /// Updates the Agent information.
        /// </summary>
        /// <param name="agentInfo">The replicated Agent information.</param>
        void UpdateAgentInfo(RemoteReplicatedAgentInfo agentInfo);

        /// <summary>
        /// Writes replicated Agent data.
        /// </summary>
        /// <param name="agentData">The replicated Agent data.</param>
        void WriteReplicatedAgentData(RemoteReplicatedAgentData agentData);

        /// <summary>
        /// Change replicated Agent name.
        /// </summary>
        /// <param name="newName">The new name.</param>
        void ChangeAgentName(string newName);
    }
}

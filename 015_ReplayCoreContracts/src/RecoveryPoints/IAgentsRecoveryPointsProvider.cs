/*
 * Reports recovery point information per agent: as summaries for all agents or for one, as
 * details, or as the latest agent metadata found in recovery points. It also finds the repository
 * that holds an agent's points. Most queries accept a withoutBlocking flag that is false by
 * default, and GetAgentsRecoveryPointsInfo also takes allAgents, which is true by default.
 */
using System;
using Replay.ServiceHost.Contracts.Services;
using Replay.Common.Contracts.Metadata;
using Replay.Core.Contracts.Repositories;

namespace Replay.Core.Contracts.RecoveryPoints
{
    public interface IAgentsRecoveryPointsProvider : IDisposable
    {
        AgentRecoveryPointsInfoCollection GetAgentsRecoveryPointsInfo(bool withoutBlocking = false, bool allAgents = true);
        AgentRecoveryPointsInfoCollection GetRecoveryPointsOnlyAgentsRecoveryPointsInfo();
        AgentRecoveryPointsInfo GetAgentRecoveryPointsInfo(Guid agentId, bool withoutBlocking = false);
        AgentRecoveryPointsDetails GetAgentRecoveryPointDetails(Guid agentId, bool withoutBlocking = false);
        AgentRecoveryPointsDetails GetAgentRecoveryPointDetails(AgentRecoveryPointsInfo info, bool withoutBlocking = false);
        AgentRecoveryPointsInfo GetRecoveryPointOnlyAgentRecoveryPointsInfo(Guid unknownAgentId);
        AgentMetadata GetLatestMetadataFromRecoveryPoints(Guid agentId, bool withoutBlocking = false);
        IRepository GetAgentRepository(Guid agentId);
    }
}

/*
 * Declares the delayed post-protection steps behind the matching FTBU management operations: SQL
 * instance credentials and nightly jobs, adding agents to a remote core by demand or by request,
 * and agent export settings, with core ids taken as Guid.
 */
using System;
using Replay.Core.Contracts.Export;
using Replay.Core.Contracts.Replication.Pairing;

namespace Replay.Core.Contracts.Appliance.Ftbu
{
    public interface IFtbuPostProtectionService
    {
        void SetAgentsSqlInstancesCredentialsAndNightlyJobsDelayed(AgentSqlInstancesChecksConfig agentSqlInstancesChecksConfig);

        void AddAgentsByDemandDelayed(Guid coreId, AddAgentsDemand addAgentsDemand);

        void AddAgentsByRequestDelayed(Guid coreId, AddAgentsRequest addAgentsRequest);

        void SetAgentsExportConfigurationsDelayed(AgentExportConfigurationCollection agentsExportConfigurations);
    }
}

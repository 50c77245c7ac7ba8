using System;
using System.Threading.Tasks;
using Replay.Common.Contracts.Metadata;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Metadata.Cache;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Metadata.Cache
{
    /// <summary>
    /// Configuration comes through IConfigurableService with MetadataCacheServiceConfiguration; the
    /// four events cover a change, an update start, success and failure.
    /// </summary>
    public interface IMetadataCacheService :
        IConfigurableService<MetadataCacheServiceConfiguration>
    {
        /// <summary>
        /// Raised whenever metadata in the cache is changed.
        /// </summary>
        event EventHandler<MetadataCacheServiceEventArgs> MetadataChanged;

        /// <summary>
        /// Raised when metadata cache update case is started
        /// </summary>
        event EventHandler<MetadataCacheServiceEventArgs> MetadataCacheUpdating;

        /// <summary>
        /// Raised when metadata cache is updated successfully
        /// </summary>
        event EventHandler<MetadataCacheServiceEventArgs> MetadataCacheUpdated;

        /// <summary>
        /// Raised if an error occurred during the metadata update.
        /// </summary>
        event EventHandler<MetadataCacheServiceEventArgs> MetadataCacheUpdateFailed;

        CoreMetadata GetCoreMetadata();
        void UpdateCoreMetadataCache(CoreMetadata metadata);

        CoreSummaryMetadata GetCoreSummaryMetadata();

        /// <summary>
        /// The wait parameter defaults to true; callers passing false ask not to wait for a pending
        /// update.
        /// </summary>
        AgentMetadata GetAgentMetadata(Guid agentId, bool wait = true);

        AgentSummaryMetadata GetAgentSummaryMetadata(Guid agentId, bool wait = true);

        /// <summary>
        /// By default a forced update respects an update already running; pass true to ignore it.
        /// </summary>
        void ForceAgentMetadataCacheUpdate(Guid agentId, bool ignoreCurrentlyRunningUpdate = false);

        void ForceAgentsMetadataCacheUpdate(AgentIdsCollection agentIds);

        Task StartAgentMetadataCacheUpdate(Guid agentId);

        /// <summary>
        /// forceConnectionCheck defaults to true, so a connection check is requested unless the
        /// caller opts out.
        /// </summary>
        Exception GetAgentConnectionError(Guid agentId, bool forceConnectionCheck = true);

        void StopMetadataCacheUpdate();

        void WaitForAgentMetadataUpdateTask(Guid agentId);

        void ForceSharedVhdxMetadataCacheUpdate(Guid clusterAgentId);


        void ForceAgentOracleMetadataCacheUpdate(Guid agentId);
    }
}

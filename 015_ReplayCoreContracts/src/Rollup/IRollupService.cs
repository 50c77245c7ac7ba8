namespace Replay.Core.Contracts.Rollup
{
    using System;

    using Replay.Core.Contracts.Agents;
    using Replay.ServiceHost.Contracts.Services;

    /// <summary>Provides rollup forcing, retention policy validation and rollup settings.</summary>
    public interface IRollupService : IConfigurableService<RollupServiceConfiguration>, IBackupableService
    {
        /// <summary>Forces a rollup job to run for the given agent.</summary>
        /// <param name="agent">The agent to rollup.</param>
        /// <returns>The ID of the new rollup job.</returns>
        Guid ForceRollup(IAgent agent);

        /// <summary>Gets granularity intervals for the retention timeline.</summary>
        /// <param name="getGranularityIntervalsRequest">Params for getting granularity intervals.</param>
        /// <returns>The granularity intervals.</returns>
        GranularityIntervalsCollection GetGranularityIntervals(GetGranularityIntervalsRequest getGranularityIntervalsRequest);

        /// <summary>Gets number of simultaneous rollups from settings.</summary>
        /// <returns>The number of simultaneous rollups.</returns>
        uint GetNumberOfSimultaneousRollups();

        /// <summary>Validates the retention policy for the given agent.</summary>
        /// <param name="agentId">The agent ID.</param>
        /// <param name="config">The retention policy.</param>
        void ValidateRetentionPolicy(Guid agentId, RetentionPolicy config);
    }
}

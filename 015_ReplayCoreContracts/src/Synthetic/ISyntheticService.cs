namespace Replay.Core.Contracts.Synthetic
{
    using System;

    using Replay.ServiceHost.Contracts.Services;

    /// <summary>Provides per-agent switching of synthetic full backups and their configuration.</summary>
    public interface ISyntheticService : IConfigurableService<SyntheticConfiguration>
    {
        /// <summary>Checks whether synthetic is enabled for the given agent</summary>
        /// <param name="agentId"/>
        /// <returns/>
        bool IsEnabledSynthetic(Guid agentId);

        /// <summary>Enables or disables synthetic full for the given agent.</summary>
        /// <param name="agentId">ID of the agent.</param>
        /// <param name="isEnabled"/>
        void SetSynthetic(Guid agentId, bool isEnabled);

        /// <summary>Sets the service configuration.</summary>
        /// <param name="configuration">The service configuration to set.</param>
        void SetConfiguration(SyntheticConfiguration configuration);
    }
}

using Replay.Core.Contracts.Configuring;
using Replay.Core.Contracts.Transfer;
using System;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Core.Contracts.Transfer.TransferSchedule;

namespace Replay.Core.Contracts.Agents.Configuration
{
    /// <summary>
    /// Represents the Agent protection configurator.
    /// </summary>
    public interface IAgentProtectionConfigurator : IConfigurator<AgentProtectionConfiguration>
    {
        /// <summary>
        /// Raised when protection enabled/disabled for Agent.
        /// </summary>
        event EventHandler<AgentEventArgs> ProtectionChanged;

        /// <summary>
        /// Raised when Agent protected volumes are changed.
        /// </summary>
        event EventHandler<AgentEventArgs> VolumesProtectionChanged;

        /// <summary>
        /// Raised when Agent protection target storage has changed.
        /// </summary>
        event EventHandler<AgentEventArgs> ProtectionStorageChanged;

        /// <summary>
        /// Gets a value indicating whether protection is paused for this Agent.
        /// </summary>
        bool IsPaused { get; }

        /// <summary>
        /// Populate missing driver ID's.
        /// </summary>
        void PopulateMissingDriverIds(VolumesCollection volumes);

        /// <summary>
        /// Reconnects to specific volumes.
        /// </summary>
        /// <param name="volumes">Collection of volumes.If it is null - disconnects all protected volumes.</param>
        void ReconnectVolumes(VolumesCollection volumes = null);

        /// <summary>
        /// Pauses protection for this Agent.
        /// </summary>
        /// <param name="type">The type of pause to perform (how long to pause).</param>
        /// <param name="pauseStartTime">The pause start time.</param>
        /// <param name="interval">Pause interval (optional).</param>
        void PauseProtection(ProtectionPauseType type, DateTime pauseStartTime, TimeSpan? interval = null);

        /// <summary>
        /// Resumes protection for this Agent.
        /// </summary>
        void ResumeProtection();

        /// <summary>
        /// Sets schedule for given volume names. If volume name is <c>null</c> or
        /// empty - sets default schedule. If new or existing schedule is uniform the
        /// default is updated.
        /// </summary>
        /// <param name="volumeNames">Volume names to set schedule for.
        /// Empty collection indicates default schedule.</param>
        /// <param name="schedule">The schedule to set.</param>
        /// <param name="rewriteSchedule">the value indicating whether to rewrite schedule for specified volumes or not.</param>
        void SetOrUpdateSchedule(GuidNameCollection volumeNames, TransferScheduleConfiguration schedule, bool rewriteSchedule = false);

        /// <summary>
        /// Sets the storage configuration.
        /// </summary>
        /// <param name="storageConfiguration">Storage configuration.</param>
        /// <param name="abilityToChangeRepository">The value indicating if it is possible to change agent repository.</param>
        void SetOrUpdateStorageConfiguration(AgentProtectionStorageConfiguration storageConfiguration,
            bool abilityToChangeRepository);
    }
}

using System.Collections.Generic;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents the IBatchProtectionPauseEventsRaiser interface.
    /// </summary>
    public interface IBatchProtectionPauseEventsRaiser
    {
        /// <summary>
        /// Raises <see cref="IBatchProtectionPauseEventsProvider.AgentsProtectionPaused"/> event.
        /// </summary>
        /// <param name="agents">Collection of Agents with protection paused.</param>
        void OnAgentsProtectionPaused(IEnumerable<IAgent> agents);

        /// <summary>
        /// Raises <see cref="IBatchProtectionPauseEventsProvider.AgentsProtectionResumed"/> event.
        /// </summary>
        /// <param name="agents">Collection of Agents with protection resumed.</param>
        void OnAgentsProtectionResumed(IEnumerable<IAgent> agents);
    }
}

using System;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents the ability to receive batch protection pause status events.
    /// </summary>
    public interface IBatchProtectionPauseEventsProvider
    {
        /// <summary>
        /// Occurs when when Agents protection is paused.
        /// </summary>
        event EventHandler<AgentsEventArgs> AgentsProtectionPaused;

        /// <summary>
        /// Occurs when Agents protection is resumed.
        /// </summary>
        event EventHandler<AgentsEventArgs> AgentsProtectionResumed;
    }
}

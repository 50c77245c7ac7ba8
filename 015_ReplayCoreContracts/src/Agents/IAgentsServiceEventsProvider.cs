using System;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Allows subscription to Agent's events.
    /// </summary>
    public interface IAgentsServiceEventsProvider
    {
        /// <summary>
        /// Raised when a new Agent is added to container.
        /// </summary>
        event EventHandler<AgentEventArgs> AgentAdded;

        /// <summary>
        /// Raised when a previously added Agent is converted to another type (e.g. ProtectedAgent changed to FailoverAgent after failover).
        /// </summary>
        event EventHandler<AgentEventArgs> AgentConverted;

        /// <summary>
        /// Raised when an Agent is going to delete from container.
        /// </summary>
        event EventHandler<AgentEventArgs> AgentDeleting;

        /// <summary>
        /// Raised when an Agent is deleted from container.
        /// </summary>
        event EventHandler<AgentEventArgs> AgentDeleted;

        /// <summary>
        /// Raised when an Agent was loaded to container from data file.
        /// </summary>
        event EventHandler<AgentEventArgs> AgentLoaded;

    }
}

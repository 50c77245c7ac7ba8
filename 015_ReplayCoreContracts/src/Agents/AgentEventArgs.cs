using System;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Standard set of EventArgs used in the AgentRepository
    /// </summary>
    public class AgentEventArgs : EventArgs
    {
        /// <summary>
        /// Leaves DeleteRecoveryPoints null, so handlers can tell that no choice was made apart
        /// from an explicit false.
        /// </summary>
        public AgentEventArgs(IAgent agent)
        {
            Agent = agent;
            DeleteRecoveryPoints = null;
        }

        /// <summary>
        /// Always records an explicit choice, so DeleteRecoveryPoints is never null for events
        /// built this way.
        /// </summary>
        public AgentEventArgs(IAgent agent, bool deleteRecoveryPoints)
        {
            Agent = agent;
            this.DeleteRecoveryPoints = deleteRecoveryPoints;
        }

        /// <summary>
        /// Gets the agent that is affected by the event
        /// </summary>
        /// <value>The agent</value>
        public IAgent Agent { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this this agentevents should delete its recoverypoints.
        /// </summary>
        /// <value>
        ///   <c>true</c> if delete recoverypoints; otherwise, <c>false</c>.
        /// </value>
        public bool? DeleteRecoveryPoints { get; private set; }
    }
}

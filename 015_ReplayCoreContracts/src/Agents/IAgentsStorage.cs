using System;
using System.Collections.Generic;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents the storage of Agents.
    /// </summary>
    public interface IAgentsStorage : IAgentsWriter, IAgentsProvider, IDisposable
    {
        /// <summary>
        /// Gets a value indicating whether the Agents loaded from the storage.
        /// </summary>
        bool AgentsLoaded { get; }

        /// <summary>
        /// Loads given Agents.
        /// </summary>
        /// <param name="agents">The Agents to load.</param>
        void LoadAgents(IEnumerable<IAgent> agents);

        /// <summary>
        /// Clears all Agents.
        /// </summary>
        void ClearAgents();

    }
}

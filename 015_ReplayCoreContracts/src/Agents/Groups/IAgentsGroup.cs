using System;
using System.Collections.Generic;

namespace Replay.Core.Contracts.Agents.Groups
{
    /// <summary>
    /// Represents Agents group.
    /// </summary>
    public interface IAgentsGroup
    {
        /// <summary>
        /// Gets the group ID.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets a value indicating whether the group is static or not. Static means
        /// group never provides Agent Ids, otherwise it will provide
        /// Agent Ids based on group type.
        /// </summary>
        bool IsStatic { get; }

        /// <summary>
        /// Gets the group type that determines what Agents group contains.
        /// </summary>
        AgentsGroupType AgentsGroupType { get; }

        /// <summary>
        /// Gets the Agent IDs in the group.
        /// </summary>
        IEnumerable<Guid> AgentIds { get; }

        /// <summary>
        /// Adds Agent.
        /// </summary>
        /// <param name="agentId">The Agent ID.</param>
        void AddAgent(Guid agentId);

        /// <summary>
        /// Removes Agent.
        /// </summary>
        /// <param name="agentId">The Agent ID.</param>
        void RemoveAgent(Guid agentId);

        /// <summary>
        /// Gets the info object for the group.
        /// </summary>
        AgentsGroupInfo GetInfo();
    }
}

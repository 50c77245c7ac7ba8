using System.Collections.Generic;

namespace Replay.Core.Contracts.Agents.Groups
{
    /// <summary>
    /// Represents storage for the agents groups (internal representation {Id, Name}).
    /// </summary>
    public interface IAgentsGroupsStorage
    {
        /// <summary>
        /// Gets the groups dictionary.
        /// </summary>
        IAgentsGroupsDictionary Groups { get; }

        /// <summary>
        /// Adds group to container.
        /// </summary>
        /// <param name="group">The group.</param>
        void Add(IAgentsGroup group);

        /// <summary>
        /// Removes group from container.
        /// </summary>
        /// <param name="group">The group.</param>
        void Remove(IAgentsGroup group);

        /// <summary>
        /// Adds the groups to container.
        /// </summary>
        /// <param name="groups">The groups.</param>
        void AddGroups(IEnumerable<IAgentsGroup> groups);
    }
}

using System;
using System.Collections.Generic;

namespace Replay.Core.Contracts.Agents.Groups
{
    /// <summary>
    /// Represents the groups dictionary.
    /// </summary>
    public interface IAgentsGroupsDictionary : IReadOnlyDictionary<Guid, IAgentsGroup>
    {
        /// <summary>
        /// Finds the group by name.
        /// </summary>
        /// <param name="groupName">The name of group to find.</param>
        /// <returns>The group or null if it is not found.</returns>
        IAgentsGroup FindByName(string groupName);
    }
}

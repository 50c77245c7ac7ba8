using System;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Agents.Groups
{
    /// <summary>
    /// Represents the component for the working with Agent groups.
    /// </summary>
    public interface IAgentsGroupsService : IService, IDisposable
    {
        /// <summary>
        /// Gets the Agents groups storage.
        /// </summary>
        IAgentsGroupsStorage GroupsStorage { get; }

        /// <summary>
        /// Creates the group.
        /// </summary>
        /// <param name="addGroupRequest">The add group request.</param>
        /// <returns>The new group.</returns>
        IAgentsGroup AddGroup(AddAgentsGroupRequest addGroupRequest);

        /// <summary>
        /// Creates the backup group.
        /// </summary>
        /// <param name="repositoryId">The repository ID.</param>
        /// <param name="groupName">Name of the group.</param>
        void AddBackupGroup(Guid repositoryId, string groupName);

        /// <summary>
        /// Removes the group.
        /// </summary>
        /// <param name="group">The group.</param>
        void RemoveGroup(IAgentsGroup group);

        /// <summary>
        /// Changes the name of the group.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="name">The new name.</param>
        void ChangeGroupName(IAgentsGroup group, string name);

        /// <summary>
        /// Adds the agent to group.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="agentId">The Agent ID.</param>
        void AddAgent(IAgentsGroup group, Guid agentId);

        /// <summary>
        /// Removes the agent from group.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="agentId">The Agent ID.</param>
        void RemoveAgent(IAgentsGroup group, Guid agentId);
    }
}

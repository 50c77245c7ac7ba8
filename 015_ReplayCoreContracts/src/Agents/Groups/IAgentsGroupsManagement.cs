using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.Agents.Groups
{
    /// <summary>
    /// Represents Agent groups management control service.
    /// </summary>
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("agentGroups/")]
    [Description("This interface allows working with certain features of groups of Rapid Recovery Agents. " +
    		 "These features include retrieving all the groups of the Core, adding or removing a group to the Core, " +
    		 "changing the name of an existing group on the Core, and adding or removing an Rapid Recovery Agent to a known group.")]
    public interface IAgentsGroupsManagement
    {
        /// <summary>
            	/// Gets a list of all groups known to the core.
        	/// </summary>
        	/// <returns>Collection of <see cref="AgentsGroupInfoCollection"/>.</returns>
        [WebGet(UriTemplate = "")]
        [Description("Gets a list of all groups known to the core.")]
        [FaultContract(typeof(ServerError))]
        AgentsGroupInfoCollection GetGroups();

        /// <summary>
            	/// Adds new group.
        	/// </summary>
        	/// <param name="addGroupRequest">The add group request.</param>
        	/// <returns>Information about new group.</returns>
        [WebInvoke(UriTemplate = "", Method = "POST")]
        [Description("Adds new group.")]
        [FaultContract(typeof(ServerError))]
        AgentsGroupInfo AddGroup(AddAgentsGroupRequest addGroupRequest);

        /// <summary>
            	/// Removes group from core.
        	/// </summary>
        	/// <param name="groupId">The group ID.</param>
        [WebInvoke(UriTemplate = "{groupId}", Method = "DELETE")]
        [Description("Removes group from core.")]
        [FaultContract(typeof(ServerError))]
        void RemoveGroup(string groupId);

        /// <summary>
            	/// Changes name of group.
        	/// </summary>
        	/// <param name="groupId">The group ID.</param>
        	/// <param name="newName">The new name.</param>
        [WebInvoke(UriTemplate = "{groupId}/{newName}", Method = "PUT")]
        [Description("Changes name of group.")]
        [FaultContract(typeof(ServerError))]
        void ChangeName(string groupId, string newName);

        /// <summary>
            	/// Adds protected agent to group.
        	/// </summary>
        	/// <param name="groupId">The group ID.</param>
        	/// <param name="agentId">The Agent ID.</param>
        [WebInvoke(UriTemplate = "{groupId}/{agentId}", Method = "POST")]
        [Description("Adds protected agent to group.")]
        [FaultContract(typeof(ServerError))]
        void AddAgent(string groupId, string agentId);

        /// <summary>
            	/// Removes agent from group.
        	/// </summary>
        	/// <param name="groupId">The group ID.</param>
        	/// <param name="agentId">The Agent ID.</param>
        [WebInvoke(UriTemplate = "{groupId}/{agentId}", Method = "DELETE")]
        [Description("Removes agent from group.")]
        [FaultContract(typeof(ServerError))]
        void RemoveAgent(string groupId, string agentId);
    }
}

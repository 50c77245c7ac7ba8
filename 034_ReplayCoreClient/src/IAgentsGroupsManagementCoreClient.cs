/*
 * Declares agent group management calls. These list, add, remove and rename groups and change
 * which agents a group holds, each as a blocking method and a Task-returning Start method.
 */
using Replay.Core.Contracts.Agents.Groups;

using System.Threading.Tasks;

using WCFClientBase;

namespace Replay.Core.Client
{
	public interface IAgentsGroupsManagementCoreClient
	{
		void ResetConnection();

		AgentsGroupInfoCollection GetGroups();

		Task<AgentsGroupInfoCollection> StartGetGroups();

		/// <summary>
		/// Takes an ETag the caller already holds and returns a CachedResponse wrapper rather than
		/// the bare collection that GetGroups returns.
		/// </summary>
		CachedResponse<AgentsGroupInfoCollection> CachedGetGroups(string knownETag);

		Task<CachedResponse<AgentsGroupInfoCollection>> StartCachedGetGroups(string knownETag);

		AgentsGroupInfo AddGroup(AddAgentsGroupRequest addGroupRequest);

		Task<AgentsGroupInfo> StartAddGroup(AddAgentsGroupRequest addGroupRequest);

		void RemoveGroup(string groupId);

		Task StartRemoveGroup(string groupId);

		void ChangeName(string groupId, string newName);

		Task StartChangeName(string groupId, string newName);

		void AddAgent(string groupId, string agentId);

		Task StartAddAgent(string groupId, string agentId);

		void RemoveAgent(string groupId, string agentId);

		Task StartRemoveAgent(string groupId, string agentId);
	}
}

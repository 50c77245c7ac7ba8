/*
 * Serializable settings for agent groups. Each AgentsGroupConfiguration stores a group's id, name,
 * static flag, member agent GUIDs and group type. AgentsGroupsServiceConfiguration holds the list
 * of these under the name agentsGroups.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Agents.Groups
{
	[Serializable]
	[DataContract(Name = "agentsGroupConfiguration", Namespace = WCFServiceModelConstants.Namespace)]
	public class AgentsGroupConfiguration
	{
		/// <summary>
		/// Starts with an empty id collection so a new group can be filled in place; the setter is
		/// public, so the collection can still be replaced whole.
		/// </summary>
		public AgentsGroupConfiguration()
		{
			AgentIds = new Common.Contracts.CollectionDataContracts.GuidCollection();
		}

		[DataMember(Name = "id")]
		public Guid Id { get; set; }

		[DataMember(Name = "name")]
		public string Name { get; set; }

		[DataMember(Name = "isStatic")]
		public bool IsStatic { get; set; }

		[DataMember(Name = "agentIds")]
		public Common.Contracts.CollectionDataContracts.GuidCollection AgentIds { get; set; }

		[DataMember(Name = "agentsGroupType")]
		public AgentsGroupType AgentsGroupType { get; set; }
	}

	[Serializable]
	[DataContract(Name = "agentsGroupsServiceConfiguration", Namespace = WCFServiceModelConstants.Namespace)]
	public class AgentsGroupsServiceConfiguration
	{
		/// <summary>
		/// Groups is a plain List that starts empty and has a public setter, so callers may either
		/// add to it or swap it out.
		/// </summary>
		public AgentsGroupsServiceConfiguration()
		{
			Groups = new List<AgentsGroupConfiguration>();
		}

		[DataMember(Name = "agentsGroups")]
		public List<AgentsGroupConfiguration> Groups { get; set; }
	}
}

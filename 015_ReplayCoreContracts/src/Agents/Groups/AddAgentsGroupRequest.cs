/*
 * Request to create an agent group from a name and a collection of agent GUIDs. Neither property
 * has a default, so both are null until assigned.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Core.Contracts.Agents.Groups
{
	[DataContract(Name = "addAgentsGroupRequest", Namespace = WCFServiceModelConstants.Namespace)]
	public class AddAgentsGroupRequest
	{
		[DataMember(Name = "name")]
		public string Name { get; set; }

		[DataMember(Name = "agentIds")]
		public GuidCollection AgentIds { get; set; }
	}
}

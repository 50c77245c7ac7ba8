/*
 * Bulk delete request that pairs a collection of agent ids with a single DeleteAgentRequest of
 * delete options. Neither property is initialized, so both are null until set.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionAlgorithms;

namespace Replay.Core.Contracts.Agents
{
	[DataContract(Name = "deleteAgentsRequest", Namespace = WCFServiceModelConstants.Namespace)]
	public class DeleteAgentsRequest
	{
		[DataMember(Name = "agentsIdColl")]
		public AgentIdsStringCollection Agents { get; set; }

		[DataMember(Name = "deleteRequest")]
		public DeleteAgentRequest DeleteRequest { get; set; }
	}
}

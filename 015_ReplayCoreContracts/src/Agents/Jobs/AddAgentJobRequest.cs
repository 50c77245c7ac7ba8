/*
 * Child background-job request for adding an agent. It carries the add request and the ids of the
 * agents it depends on.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Agents.Jobs
{
	[DataContract(Name = "addAgentJobRequest")]
	public class AddAgentJobRequest : ChildBackgroundJobRequest
	{
		/// <summary>
		/// The dependency id collection starts empty, while AddAgentRequest stays null until it is
		/// set.
		/// </summary>
		public AddAgentJobRequest()
		{
			DependedAgentIds = new AgentIdsCollection();
		}

		[DataMember(Name = "addAgentRequest")]
		public AddAgentRequest AddAgentRequest { get; set; }

		[DataMember(Name = "dependedAgentIds")]
		public AgentIdsCollection DependedAgentIds { get; set; }
	}
}

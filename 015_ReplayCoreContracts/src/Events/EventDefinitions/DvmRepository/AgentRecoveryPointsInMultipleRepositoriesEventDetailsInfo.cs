/*
 * Holds serializable details for an event about an agent whose recovery points sit in several
 * repositories. It records the agent's display name and packs the repository names into a single
 * string rather than a list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
	[DataContract(Name = "agentRecoveryPointsInMultipleRepositoriesEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
	public sealed class AgentRecoveryPointsInMultipleRepositoriesEventDetailsInfo : EventDetailsInfo
	{
		/// <summary>
		/// AgentIds, inherited from EventDetailsInfo, starts as an empty list rather than null.
		/// </summary>
		public AgentRecoveryPointsInMultipleRepositoriesEventDetailsInfo()
		{
			AgentIds = new List<Guid>();
		}

		[DataMember(Name = "agentDisplayName")]
		public string AgentDisplayName { get; set; }

		[DataMember(Name = "repositoryNames")]
		public string RepositoryNames { get; set; }
	}
}

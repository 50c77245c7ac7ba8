/*
 * Request contract naming one agent, the volume groups selected for protection and the repository
 * paths, sent when volume groups are verified for that agent.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.VolumeGroups;

namespace Replay.Core.Contracts.Agents
{
	[DataContract(Name = "agentVolumeGroupsVerificationRequest", Namespace = WCFServiceModelConstants.Namespace), System.Serializable]
	public class AgentVolumeGroupsVerificationRequest
	{
		/// <summary>
		/// Both collections start empty and have private setters, so callers fill them in place
		/// rather than replace them. AgentDescriptor stays null until it is assigned.
		/// </summary>
		public AgentVolumeGroupsVerificationRequest()
		{
			VolumeGroupsSelectedForProtection = new VolumeGroupsCollection();
			RepositoryPaths						= new StringCollection();
		}

		[DataMember(Name = "agentDescriptor")]
		public AgentDescriptor AgentDescriptor { get; set; }

		[DataMember(Name = "selectedVolumes")]
		public VolumeGroupsCollection VolumeGroupsSelectedForProtection { get; private set; }

		[DataMember(Name = "repositoryPaths")]
		public StringCollection RepositoryPaths { get; private set; }
	}
}

using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;
using Replay.Common.Contracts.Repositories;

namespace Replay.Core.Contracts.ProtectedItems
{
	/// <summary>
	/// Defines the class for serialization of the ProtectedItem.
	/// This object is serialized and passed to client for visualization.
	/// </summary>
	[DataContract(Name = "protectedItem", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class ProtectedItem
	{
		/// <summary>
		/// Builds the child list here because its setter is private; the serializer skips this
		/// constructor, so a message without the element leaves the list null.
		/// </summary>
		public ProtectedItem()
		{
			ProtectedItems = new ProtectedItemsCollection();
		}

		/// <summary>
		/// Gets or sets the displayName.
		/// </summary>
		[DataMember(Name = "displayName")]
		public string DisplayName { get; set; }

		/// <summary>
		/// Gets or sets the itemId.
		/// </summary>
		[DataMember(Name = "itemId")]
		public Guid ItemId { get; set; }

		/// <summary>
		/// ID of the cluster for item is nodes are clustered together
		/// </summary>
		[DataMember(Name = "parentClusterAgentId")]
		public Guid ParentClusterAgentId { get; set; }

		/// <summary>
		/// ID of the agent for node if nodes are clustered together
		/// </summary>
		[DataMember(Name = "parentAgentId")]
		public Guid ParentAgentId { get; set; }

		/// <summary>
		/// Gets or sets whether this is a Cluster object
		/// </summary>
		[DataMember(Name = "isCluster")]
		public bool IsCluster { get; set; }

		/// <summary>
		/// Gets or sets the agentType.
		/// </summary>
		[DataMember(Name = "agentType")]
		public AgentType AgentType { get; set; }

		/// <summary>
		/// Gets or sets the protectedItems.
		/// </summary>
		[DataMember(Name = "protectedItems")]
		public ProtectedItemsCollection ProtectedItems { get; private set; }

		/// <summary>
		/// Gets or sets the remote master core display name of the agent that is managed by Appliance of remote master Core.
		/// </summary>
		[DataMember(Name = "remoteMasterCoreName")]
		public string RemoteMasterCoreName { get; set; }

		/// <summary>
		/// Gets or sets it the source protection is paused by Core RecoveryPointOnly setting.
		/// </summary>
		[DataMember(Name = "recoveryPointsOnly")]
		public bool RecoveryPointsOnly { get; set; }

		/// <summary>
		/// Gets or sets the agentStatus.
		/// </summary>
		[DataMember(Name = "agentStatus")]
		public AgentStatus AgentStatus { get; set; }

		/// <summary>
		/// Gets or sets is the source protection paused specific settings
		/// </summary>
		[DataMember(Name = "isProtectionPaused")]
		public bool IsProtectionPaused { get; set; }

		/// <summary>
		/// Gets or sets license expired flag for source
		/// </summary>
		[DataMember(Name = "isLisenceExpired")]
		public bool IsLicenseExpired { get; set; }

		/// <summary>
		/// Gets or sets repository type of the source (Agent or Agentless)
		/// </summary>
		[DataMember(Name = "repositoryType")]
		public RepositoryType RepositoryType { get; set; }
		
		/// <summary>
		/// Gets or sets is does this protected item have recovery points
		/// </summary>
		[DataMember(Name = "hasRecoveryPoints")]
		public bool HasRecoveryPoints { get; set; }
	}
}

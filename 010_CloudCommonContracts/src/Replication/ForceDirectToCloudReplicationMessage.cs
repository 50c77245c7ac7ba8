/*
 * Command message that forces direct replication to the cloud for one agent of one core, both
 * given by id.
 */
namespace Cloud.Common.Contracts.Replication {
	using System;
	using System.Runtime.Serialization;

	using Cloud.Common.Contracts.Commands;

	[DataContract(Namespace = ContractNamespaces.LicensePortalContract2016v3)]
	public class ForceDirectToCloudReplicationMessage : CommandMessage {
		[DataMember]
		public Guid CoreId { get; set; }

		[DataMember]
		public Guid AgentId { get; set; }
	}
}

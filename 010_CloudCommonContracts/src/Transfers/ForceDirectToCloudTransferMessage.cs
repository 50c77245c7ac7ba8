/*
 * Command message that forces a direct transfer to the cloud for one agent, with a ForceBase flag
 * and a list of protection group ids.
 */
namespace Cloud.Common.Contracts.Transfers {
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	using Cloud.Common.Contracts.Commands;

	[DataContract(Namespace = ContractNamespaces.LicensePortalContract2016v3)]
	public class ForceDirectToCloudTransferMessage : CommandMessage {
		[DataMember]
		public Guid AgentId { get; set; }

		[DataMember]
		public bool ForceBase { get; set; }

		[DataMember]
		public IEnumerable<Guid> ProtectionGroupIds { get; set; }
	}
}

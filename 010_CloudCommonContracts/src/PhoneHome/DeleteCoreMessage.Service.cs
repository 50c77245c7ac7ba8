/*
 * Phone-home message naming the account and the core to delete, serialized through the JSON
 * helpers of its PhoneHomeMessage base.
 */
namespace Cloud.Common.Contracts.PhoneHome {
	using System;
	using System.Runtime.Serialization;

	using Cloud.Common.Contracts.Commands;

	[DataContract(Namespace = ContractNamespaces.LicensePortalContract2016v3)]
	public class DeleteCoreMessage : PhoneHomeMessage {
		[DataMember]
		public Guid AccountId { get; set; }

		[DataMember]
		public Guid CoreId { get; set; }
	}
}

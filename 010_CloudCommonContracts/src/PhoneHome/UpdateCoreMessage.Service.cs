/*
 * Phone-home message that carries the group information of one core, sent through the
 * PhoneHomeMessage JSON helpers.
 */
namespace Cloud.Common.Contracts.PhoneHome {
	using System.Runtime.Serialization;

	using Cloud.Common.Contracts.Commands;
	using Cloud.Common.Contracts.LicensePortalBridge;

	[DataContract(Namespace = ContractNamespaces.LicensePortalContract2016v3)]
	public class UpdateCoreMessage : PhoneHomeMessage {
		[DataMember]
		public CoreGroupInformation CoreInfo { get; set; }
	}
}

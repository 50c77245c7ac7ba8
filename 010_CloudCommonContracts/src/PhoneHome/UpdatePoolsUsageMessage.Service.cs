/*
 * Phone-home message that reports one group together with the usage of its license pools, sent as
 * JSON through the PhoneHomeMessage helpers like the other subclasses.
 */
namespace Cloud.Common.Contracts.PhoneHome {
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	using Cloud.Common.Contracts.Commands;
	using Cloud.Common.Contracts.LicensePortalBridge;

	[DataContract(Namespace = ContractNamespaces.LicensePortalContract2016v3)]
	public class UpdatePoolsUsageMessage : PhoneHomeMessage {
		[DataMember]
		public Cloud.Common.Contracts.LicensePortalBridge.GroupInfo GroupInfo { get; set; }

		[DataMember]
		public IEnumerable<Cloud.Common.Contracts.LicensePortalBridge.PoolUsageInfo> PoolsUsageInfo { get; set; }
	}
}

/*
 * Reports the transfer progress of one volume, keyed by its driver volume id, as a percentage.
 */
namespace Cloud.Common.Contracts.Transfers {
	using System;
	using System.Runtime.Serialization;

	[DataContract(Namespace = ContractNamespaces.LicensePortalContract2016v3)]
	public class VolumeTransferProgressInfo {
		[DataMember]
		public Guid DriverVolumeId { get; set; }

		[DataMember]
		public int ProgressPercentage { get; set; }
	}
}

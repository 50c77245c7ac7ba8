/*
 * Repository usage for one interval: used space, total size and compression ratio, each nullable
 * so a missing value differs from zero; Merge is not supported.
 */
namespace Cloud.Common.Contracts.Widgets {
	using System;
	using System.Runtime.Serialization;

	[DataContract(Namespace = ContractNamespaces.LicensePortalContract2016v3)]
	public class RepositoryWidgetSummary : AggregatedInfoBase {
		[DataMember]
		public long? UsedSpace { get; set; }

		[DataMember]
		public long? TotalSize { get; set; }

		[DataMember]
		public double? CompressionRatio { get; set; }

		public override void Merge(AggregatedInfoBase other) {
			throw new NotSupportedException();
		}
	}
}

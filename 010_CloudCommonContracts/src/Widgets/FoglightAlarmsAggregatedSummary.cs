/*
 * Holds alarm counts per interval and summarizes a set of intervals by the peak of each count
 * rather than the sum; merging single intervals is not supported.
 */
namespace Cloud.Common.Contracts.Widgets {
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	[DataContract(Namespace = ContractNamespaces.LicensePortalContract2016v3)]
	public class FoglightAlarmsAggregatedInfo : AggregatedInfoBase {
		[DataMember]
		public int WarningCount { get; set; }

		[DataMember]
		public int CriticalCount { get; set; }

		[DataMember]
		public int FatalCount { get; set; }

		public override void Merge(AggregatedInfoBase other) {
			throw new NotSupportedException();
		}
	}

	[DataContract(Namespace = ContractNamespaces.LicensePortalContract2016v3)]
	public class FoglightAlarmsAggregatedSummary {
		public FoglightAlarmsAggregatedSummary() {
		}

		/// <summary>
		/// Takes the maximum of each count over the items, starting from zero; warnings of 3 and 5
		/// give 5, and an empty sequence leaves every count at zero.
		/// </summary>
		public FoglightAlarmsAggregatedSummary(IEnumerable<FoglightAlarmsAggregatedInfo> aggregates) {
			Items = aggregates;

			foreach (var aggregate in Items) {
				WarningCount = Math.Max(WarningCount, aggregate.WarningCount);
				CriticalCount = Math.Max(CriticalCount, aggregate.CriticalCount);
				FatalCount = Math.Max(FatalCount, aggregate.FatalCount);
			}
		}

		[DataMember]
		public int WarningCount { get; set; }

		[DataMember]
		public int CriticalCount { get; set; }

		[DataMember]
		public int FatalCount { get; set; }

		[DataMember]
		public IEnumerable<FoglightAlarmsAggregatedInfo> Items { get; set; }
	}
}

/*
 * Defines the widget aggregates. Each AggregatedInfoBase covers a StartTime-to-EndTime interval
 * and can merge another aggregate of the same concrete type into itself. On merge, job counts add
 * up, while licensing figures keep the sample with the highest usage. AggregatedSummary totals a
 * set of aggregates into one set of counts and keeps the items. The KnownType list on the base
 * lets serializers handle the concrete subclasses through the abstract type.
 */
namespace Cloud.Common.Contracts.Widgets {
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Runtime.Serialization;

	[DataContract(Namespace = ContractNamespaces.LicensePortalContract2016v3)]
	[KnownType(typeof(AggregatedInfo))]
	[KnownType(typeof(FoglightAlarmsAggregatedInfo))]
	[KnownType(typeof(RepositoryWidgetSummary))]
	[KnownType(typeof(LicensingAggregatedInfo))]
	public abstract class AggregatedInfoBase {
		/// <summary>
		/// Timestamp of the beginning of the interval.
		/// </summary>
		[DataMember]
		public DateTimeOffset StartTime { get; set; }

		/// <summary>
		/// Timestamp of the end of the interval.
		/// </summary>
		[DataMember]
		public DateTimeOffset EndTime { get; set; }

		/// <summary>
		/// Merge changes this instance in place, and every override here leaves StartTime and
		/// EndTime as they were.
		/// </summary>
		public abstract void Merge(AggregatedInfoBase other);
	}

	[DataContract(Namespace = ContractNamespaces.LicensePortalContract2016v3)]
	[DebuggerDisplay("{StartTime} {EndTime}")]
	public class AggregatedInfo : AggregatedInfoBase {
		[DataMember]
		public int SuccessCount { get; set; }

		[DataMember]
		public int WarningCount { get; set; }

		[DataMember]
		public int FailedCount { get; set; }

		/// <summary>
		/// Adds the three counts of other to this one; for example 2/1/0 merged with 3/0/1 gives
		/// 5/1/1. A null or a different subtype throws NotSupportedException before anything
		/// changes.
		/// </summary>
		public override void Merge(AggregatedInfoBase other) {
			var typedOther = other as AggregatedInfo;
			if (typedOther == null) {
				throw new NotSupportedException();
			}
			SuccessCount += typedOther.SuccessCount;
			WarningCount += typedOther.WarningCount;
			FailedCount += typedOther.FailedCount;
		}
	}

	/// <summary>
	/// Groups the licensing samples of one pool with that pool's type definition.
	/// </summary>
	[DataContract(Namespace = ContractNamespaces.LicensePortalContract2016v3)]
	[DebuggerDisplay("{LicensingAggregatedInfo} {PoolTypeDefinition}")]
	public class LicensesPoolAggregatedInfo {

		[DataMember]
		public IEnumerable<LicensingAggregatedInfo> LicensingAggregatedInfo { get; set; }

		[DataMember]
		public LicensePortalBridge.PoolTypeDefinition PoolTypeDefinition { get; set; }
	}

	[DataContract(Namespace = ContractNamespaces.LicensePortalContract2016v3)]
	[DebuggerDisplay("{StartTime} {EndTime}")]
	public class LicensingAggregatedInfo : AggregatedInfoBase {

		/// <summary>
		/// Amount of currently used licensed data
		/// </summary>
		[DataMember]
		public decimal LicensePoolUsed { get; set; }

		/// <summary>
		/// Amount of total licensed data
		/// </summary>
		[DataMember]
		public decimal LicensePoolTotal { get; set; }

		/// <summary>
		/// Indicates if current license pool is enabled
		/// </summary>
		[DataMember]
		public bool LicensePoolIsEnabled { get; set; }

		/// <summary>
		/// Indicates if current license pool is unlimited
		/// </summary>
		[DataMember]
		public bool LicensePoolIsUnlimited { get; set; }

		public override void Merge(AggregatedInfoBase other)
		{
			var typedOther = other as LicensingAggregatedInfo;
			if (typedOther == null)
			{
				throw new NotSupportedException();
			}

			// Keeps whichever side reports more usage, copying all four values from it so they
			// stay consistent, and ties go to other. For example, used 10 merged with used 12
			// takes all values from the 12 sample, while merging with 8 changes nothing.
			if (typedOther.LicensePoolUsed >= LicensePoolUsed)
			{
				LicensePoolUsed = typedOther.LicensePoolUsed;
				LicensePoolTotal = typedOther.LicensePoolTotal;
				LicensePoolIsEnabled = typedOther.LicensePoolIsEnabled;
				LicensePoolIsUnlimited = typedOther.LicensePoolIsUnlimited;
			}
		}

		/// <summary>
		/// All fields here are value types, so the memberwise copy does not share state with the
		/// original.
		/// </summary>
		public LicensingAggregatedInfo ShallowCopy()
		{
			return (LicensingAggregatedInfo)this.MemberwiseClone();
		}
	}

	/// <summary>
	/// Generic counterpart of AggregatedSummary; it has no constructor that computes the counts, so
	/// callers set them.
	/// </summary>
	[DataContract(Namespace = ContractNamespaces.LicensePortalContract2016v3)]
	public class SystemsAggregatedSummary<T> {
		[DataMember]
		public int SuccessCount { get; set; }

		[DataMember]
		public int WarningCount { get; set; }

		[DataMember]
		public int FailedCount { get; set; }

		[DataMember]
		public IEnumerable<T> Items { get; set; }
	}

	[DataContract(Namespace = ContractNamespaces.LicensePortalContract2016v3)]
	public class AggregatedSummary {
		public AggregatedSummary() {
		}

		/// <summary>
		/// Sums the counts of all aggregates, so items with 1/0/2 and 3/1/0 give 4/1/2. Items keeps
		/// the same sequence, so a lazy sequence is enumerated here and again by whoever reads
		/// Items. A null argument throws.
		/// </summary>
		public AggregatedSummary(IEnumerable<AggregatedInfo> aggregates) {
			Items = aggregates;

			foreach (var aggregate in Items) {
				SuccessCount += aggregate.SuccessCount;
				WarningCount += aggregate.WarningCount;
				FailedCount += aggregate.FailedCount;
			}
		}

		[DataMember]
		public int SuccessCount { get; set; }

		[DataMember]
		public int WarningCount { get; set; }

		[DataMember]
		public int FailedCount { get; set; }

		[DataMember]
		public IEnumerable<AggregatedInfo> Items { get; set; }
	}
}

using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.PersistCoreState
{
	[DataContract(Namespace = Constants.ServiceNamespace, Name = "persistCoreStateJobRequest")]
	public class PersistCoreStateJobRequest : BackgroundJobRequest
	{
		/// <summary>
		/// Serialized as "persistCoreStateDataType" although the property is named ...Kind.
		/// </summary>
		[DataMember(Name = "persistCoreStateDataType")]
		public PersistCoreStateDataKinds PersistCoreStateDataKind { get; set; }

		/// <summary>
		/// Specifies how long completed activities should be kept in the database,
		/// i.e. not purged  (in other words, activities whose date + interval is less than
		/// the current time will be removed).
		/// </summary>
		[DataMember(Name = "retentionInterval")]
		public TimeSpan RetentionInterval { get; set; }
	}
}

using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.PersistCoreState
{
	[Serializable]
	[DataContract(Namespace = Constants.ServiceNamespace, Name = "scheduledPersistCoreStateServiceConfiguration")]
	public class PersistCoreStateServiceConfiguration
	{
		/// <summary>
		/// 365 days, so completed activities older than one year are purged.
		/// </summary>
		public const int DefaultRetentionIntervalInDays = 365;

		public PersistCoreStateServiceConfiguration()
		{
			RetentionInterval = TimeSpan.FromDays(DefaultRetentionIntervalInDays);
		}

		/// <summary>
		/// Get/set the time for how long to keep the completed jobs in the database,
		/// i.e. not purge  (in other words, activities whose date + interval is less than
		/// the current time will be removed).
		/// </summary>
		[DataMember(Name = "retentionInterval")]
		public TimeSpan RetentionInterval { get; set; }
	}
}

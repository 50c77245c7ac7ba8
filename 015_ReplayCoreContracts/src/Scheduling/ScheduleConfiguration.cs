using System;
using System.Runtime.Serialization;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Scheduling
{
	/// <summary>
	/// Defines the base class for the scheduling configuration to be used in schedule configuration performed via WCF interface.
	/// </summary>
	[Serializable]
	[DataContract(Name = "scheduleConfiguration", Namespace = "http://backupvendor.example/management/api/2010/05")]
	[KnownType(typeof(HourlyScheduleConfiguration))]
	[KnownType(typeof(DailyScheduleConfiguration))]
	[KnownType(typeof(WeeklyScheduleConfiguration))]
	[KnownType(typeof(MonthlyScheduleConfiguration))]
	public abstract class ScheduleConfiguration
	{
		/// <summary>
		/// Gets or sets the time.
		/// </summary>
		[DataMember(Name = "time")]
		public DateTime Time { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is paused.
		/// </summary>
		[DataMember(Name = "isPaused")]
		public bool IsPaused { get; set; }
	}
}

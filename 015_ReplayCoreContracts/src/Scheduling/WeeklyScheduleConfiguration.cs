using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Scheduling
{
	/// <summary>
	/// Defines the class for weekly schedule configuration.
	/// </summary>
	[Serializable]
	[DataContract(Name = "weeklyScheduleConfiguration", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class WeeklyScheduleConfiguration : ScheduleConfiguration
	{
		/// <summary>
		/// Gets or sets the day of week.
		/// </summary>
		[DataMember(Name = "dayOfWeek")]
		public DayOfWeek DayOfWeek { get; set; }
	}
}

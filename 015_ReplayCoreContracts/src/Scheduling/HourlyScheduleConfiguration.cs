using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Scheduling
{
	/// <summary>
	/// Defines the class for hourly schedule configuration.
	/// </summary>
	[Serializable]
	[DataContract(Name = "hourlyScheduleConfiguration", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class HourlyScheduleConfiguration : ScheduleConfiguration
	{
		/// <summary>
		/// Gets or sets the interval.
		/// </summary>
		[DataMember(Name = "interval")]
		public int Interval { get; set; }
	}
}

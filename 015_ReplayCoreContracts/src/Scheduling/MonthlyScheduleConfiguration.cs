using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Scheduling
{
	/// <summary>
	/// Defines the class for monthly schedule configuration.
	/// </summary>
	[Serializable]
	[DataContract(Name = "monthlyScheduleConfiguration", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class MonthlyScheduleConfiguration : ScheduleConfiguration
	{
		/// <summary>
		/// Gets or sets the day of the month.
		/// </summary>
		[DataMember(Name = "dayOfMonth")]
		public uint DayOfMonth { get; set; }
	}
}

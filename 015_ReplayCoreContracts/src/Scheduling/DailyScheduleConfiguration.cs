using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Scheduling
{
	/// <summary>
	/// Defines the class for daily schedule configuration.
	/// </summary>
	[Serializable]
	[DataContract(Name = "dailyScheduleConfiguration", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class DailyScheduleConfiguration : ScheduleConfiguration
	{
	}
}

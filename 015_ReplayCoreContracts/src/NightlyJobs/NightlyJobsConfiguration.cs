/*
 * Serializable nightly-jobs configuration that stores only the start time, kept in UTC.
 */
using System;

namespace Replay.Core.Contracts.NightlyJobs
{
	[Serializable]
	public class NightlyJobsConfiguration
	{
		public NightlyJobsConfiguration()
		{
			// For example, on a machine at UTC+2, local midnight becomes 22:00 UTC on the previous
			// day.
			StartTime = DateTime.Today.ToUniversalTime(); // 12:00AM by default
		}

		public DateTime StartTime { get; set; }
	}
}

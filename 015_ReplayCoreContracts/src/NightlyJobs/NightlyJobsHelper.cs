/*
 * Helpers for nightly jobs. They provide a getter that always returns null and a setter that does
 * nothing. Two extension methods map between NightlyJobsConfiguration, which stores its start time
 * in UTC, and NightlyJobsSettings.
 */
using System;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.NightlyJobs
{
	public static class NightlyJobsHelper
	{
		public static NightlySettings EmptyGetter(Guid agentId)
		{
			return null;
		}

		public static void EmptySetter(NightlyJobId nightlyJobId, Guid agentId, NightlySettings settings)
		{
		}

		public static NightlyJobsSettings ToSettings(this NightlyJobsConfiguration configuration)
		{
			// Settings built here get their start time in local time; at UTC+2, 22:00 UTC becomes
			// 00:00. Jobs stays the empty collection created by the constructor.
			return new NightlyJobsSettings
					   {
						   StartTime = configuration.StartTime.ToLocalTime(),
					   };
		}

		public static NightlyJobsConfiguration ToConfiguration(this NightlyJobsSettings settings)
		{
			// The start time goes back to UTC, so this method reverses the conversion done by
			// ToSettings. Per-job settings are not carried over.
			return new NightlyJobsConfiguration
					   {
						   StartTime = settings.StartTime.ToUniversalTime()
					   };
		}
	}
}

/*
 * Data contract for the nightly jobs schedule. It holds a start time, with a localized display
 * label, and the per-job settings, which are serialized under the name jobSpecifications.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Replay.Core.Contracts.LogTruncation;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.NightlyJobs
{
	[Serializable]
	[DataContract(Namespace = Constants.ServiceNamespace, Name = "nightlyJobsSettings")]
	public class NightlyJobsSettings
	{
		public NightlyJobsSettings()
		{
			// The default is today's local midnight, stored as a UTC value.
			StartTime = DateTime.Today.ToUniversalTime(); // 12:00AM by default

			// Jobs starts as an empty collection rather than null.
			Jobs = new NightlyJobSettingsCollection();
		}

		[DataMember(Name = "startTime")]
		[Display(Name = "StartTime", ResourceType = typeof(CoreContractsLocalization))]
		public DateTime StartTime { get; set; }

		[DataMember(Name = "jobSpecifications")]
		public NightlyJobSettingsCollection Jobs { get; set; }
	}
}

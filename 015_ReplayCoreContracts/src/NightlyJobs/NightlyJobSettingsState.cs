using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.PersistCoreState;
using Replay.Core.Contracts.LogTruncation;

namespace Replay.Core.Contracts.NightlyJobs
{
	/// <summary>
	/// Lighter state record: enabled flag and whether settings exist, without per-agent data.
	/// </summary>
	[Serializable]
	[DataContract(Namespace = Constants.ServiceNamespace, Name = "nightlyJobState")]
	public class NightlyJobSettingsState
	{
		[DataMember(Name = "nightlyJobId")]
		public NightlyJobId NightlyJobId { get; set; }

		/// <summary>
		/// state available for all jobs
		/// </summary>
		[DataMember(Name = "isEnabled")]
		public bool IsEnabled { get; set; }

		/// <summary>
		/// Whether this nightly job contains any settings/configuration.
		/// </summary>
		[DataMember(Name = "hasSettings")]
		public bool HasSettings { get; set; }
	}
}

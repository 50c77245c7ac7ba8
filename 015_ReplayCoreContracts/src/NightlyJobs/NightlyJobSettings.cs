using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.PersistCoreState;
using Replay.Core.Contracts.LogTruncation;

namespace Replay.Core.Contracts.NightlyJobs
{
	[Serializable]
	[DataContract(Namespace = Constants.ServiceNamespace, Name = "nightlyJobSettings")]
	public class NightlyJobSettings
	{
		/// <summary>
		/// New jobs start enabled with an empty per-agent list, never null.
		/// </summary>
		public NightlyJobSettings()
		{
			IsEnabled = true;
			Agents = new AgentNightlyJobSettingCollection();
		}

		[DataMember(Name = "isEnabled")]
		public bool IsEnabled { get; set; }

		[DataMember(Name = "id")]
		public NightlyJobId Id { get; set; }

		/// <summary>
		/// Optional. Per-agent settings.
		/// </summary>
		[DataMember(Name = "agents", Order = 2)]
		public AgentNightlyJobSettingCollection Agents { get; set; }

		/// <summary>
		/// Whether this nightly job contains any settings/configuration.
		/// </summary>
		[DataMember(Name = "hasSetings", Order = 3)]
		public bool HasSettings { get; set; }

		/// <summary>
		/// Whether this nightly job contains any per-agent settings/configuration.
		/// </summary>
		[DataMember(Name = "hasAgentsSettings", Order = 4)]
		public bool HasAgentsSettings { get; set; }
	}
}

/*
 * Log truncation flags for a single agent, on top of the inherited nightly-job switch, with value
 * equality defined over those three booleans.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.NightlyJobs;

namespace Replay.Core.Contracts.LogTruncation
{
	[Serializable]
	[DataContract(Namespace = Constants.ServiceNamespace, Name = "agentLogTruncationSettings")]
	public class AgentLogTruncationSettings : NightlySettings
	{
		[DataMember(Name = "truncateSqlLogs")]
		public bool TruncateSqlLogs { get; set; }

		[DataMember(Name = "truncateExchangeLogs")]
		public bool TruncateExchangeLogs { get; set; }

		public override bool Equals(object obj)
		{
			// If obj is not an AgentLogTruncationSettings, the cast yields null, and the ==
			// operator then returns false unless this is also null.
			return this == obj as AgentLogTruncationSettings;
		}

		public override int GetHashCode()
		{
			// Boolean hash codes are 1 for true and 0 for false, so true, false, true gives 1^0^1
			// = 0. Settings that are equal always get the same hash.
			return TruncateSqlLogs.GetHashCode() ^ TruncateExchangeLogs.GetHashCode() ^ IsNightlyJobEnabled.GetHashCode();
		}

		public static bool operator ==(AgentLogTruncationSettings settings1, AgentLogTruncationSettings settings2)
		{
			// Matching references, including two nulls, count as equal before any property is
			// read.
			if (ReferenceEquals(settings1, settings2))
			{
				return true;
			}

			// Once the previous check has failed, only one side can be null, so the pair is
			// unequal. This check also keeps the property reads below from failing on null.
			if (ReferenceEquals(settings1, null) || ReferenceEquals(settings2, null))
			{
				return false;
			}

			return (settings1.TruncateExchangeLogs == settings2.TruncateExchangeLogs) &&
				   (settings1.TruncateSqlLogs == settings2.TruncateSqlLogs) &&
				   (settings1.IsNightlyJobEnabled == settings2.IsNightlyJobEnabled);
		}

		public static bool operator !=(AgentLogTruncationSettings settings1, AgentLogTruncationSettings settings2)
		{
			return (!(settings1 == settings2));
		}
	}
}

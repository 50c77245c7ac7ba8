/*
 * Holds details for rollback events: the affected volume names, the agent ids, and the rollback
 * time as two strings. One string is the time as given and the other is converted to local time,
 * both formatted with the same fixed culture.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.Rollback.Restore
{
	[DataContract(Name = "rollbackEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
	public class RollbackEventDetailsInfo : EventDetailsInfo
	{
		/// <summary>
		/// The single-agent form wraps the id in a one-element array and otherwise fills the same
		/// fields as the enumerable overload.
		/// </summary>
		public RollbackEventDetailsInfo(string volumeNames, DateTime utcTimestamp, Guid agentId)
		{
			VolumeNames = volumeNames;
			// Both strings use EventFriendlyNameLocalization.Culture so the format does not depend on the thread
			// culture.
			UtcTimestamp = utcTimestamp.ToString(EventFriendlyNameLocalization.Culture);
			AgentIds = new[] { agentId };
			// ToLocalTime treats a DateTime of Kind Unspecified as UTC and returns a Kind Local
			// value unchanged. So passing a local time makes both timestamp strings equal.
			LocalTimestamp = utcTimestamp.ToLocalTime().ToString(EventFriendlyNameLocalization.Culture);
		}
		public RollbackEventDetailsInfo(string volumeNames, DateTime utcTimestamp, IEnumerable<Guid> agentIds)
		{
			VolumeNames = volumeNames;
			UtcTimestamp = utcTimestamp.ToString(EventFriendlyNameLocalization.Culture);
			LocalTimestamp = utcTimestamp.ToLocalTime().ToString(EventFriendlyNameLocalization.Culture);
			AgentIds = agentIds;
		}

		[DataMember(Name = "volumeNames")]
		public string VolumeNames { get; set; }

		[DataMember(Name = "timeStamp")]
		public string UtcTimestamp { get; set; }

		[DataMember(Name = "localTimestamp")]
		public string LocalTimestamp { get; set; }
	}
}

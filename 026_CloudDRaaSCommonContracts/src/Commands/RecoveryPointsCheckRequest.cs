/*
 * Describes a check of a set of recovery points of one agent on one core, with check settings and
 * encryption passphrases, as a data contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Storage;
using Cloud.DRaaS.Common.Contracts.RecoveryPoints;
using Replay.Core.Contracts.RecoveryPoints;

namespace Cloud.DRaaS.Common.Contracts.Commands
{
	[DataContract]
	public class RecoveryPointsCheckRequest : ICommandRequest
	{
		[DataMember]
		public string CommandId { get; set; }
		[DataMember]
		public Guid CoreId { get; set; }
		[DataMember]
		public Guid AgentId { get; set; }
		[DataMember]
		public IEnumerable<RecoveryPointId> RecoveryPointIds { get; set; }
		[DataMember]
		public IEnumerable<string> RecoveryPointEncryptionPassphrases { get; set; }
		[DataMember]
		public RecoveryPointsCheckSettings Settings { get; set; }
		[DataMember]
		public int? PreferredNodeNumber { get; set; }
		/// <summary>
		/// A computed single-item sequence from AgentId; it has no DataMember, so it is rebuilt
		/// after deserialization rather than transmitted.
		/// </summary>
		public IEnumerable<Guid> AgentIds => Enumerable.Repeat(AgentId, 1);
	}
}

/*
 * Carries a rollup command for one agent on one core, with its retention policy and recovery point
 * type, as a data contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Cloud.DRaaS.Common.Contracts.RecoveryPoints;
using Replay.Core.Contracts.Rollup;

namespace Cloud.DRaaS.Common.Contracts.Commands
{
	[DataContract]
	public class AgentRollupRequest : ICommandRequest
	{
		[DataMember]
		public string CommandId { get; set; }
		[DataMember]
		public Guid AgentId { get; set; }
		[DataMember]
		public Guid CoreId { get; set; }
		[DataMember]
		public RetentionPolicy RetentionPolicy { get; set; }
		[DataMember]
		public RecoveryPointType RecoveryPointType { get; set; }
		[DataMember]
		public int? PreferredNodeNumber { get; set; }
		/// <summary>
		/// Rebuilt on each read as a one-element sequence holding AgentId; it has no DataMember, so
		/// it is not serialized.
		/// </summary>
		public IEnumerable<Guid> AgentIds => Enumerable.Repeat(AgentId, 1);
	}
}

/*
 * Describes a command that deletes the recovery points of one agent on one core, filtered by
 * recovery point type, as a data contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Cloud.DRaaS.Common.Contracts.RecoveryPoints;

namespace Cloud.DRaaS.Common.Contracts.Commands
{
	[DataContract]
	public class AllAgentRecoveryPointsDeleteRequest : ICommandRequest
	{
		[DataMember]
		public Guid AgentId { get; set; }
		[DataMember]
		public Guid CoreId { get; set; }

		[DataMember]
		public RecoveryPointType RecoveryPointType { get; set; }
		[DataMember]
		public string CommandId { get; set; }
		[DataMember]
		public int? PreferredNodeNumber { get; set; }
		/// <summary>
		/// A derived, unserialized one-item sequence of AgentId.
		/// </summary>
		public IEnumerable<Guid> AgentIds => Enumerable.Repeat(AgentId, 1);
	}
}

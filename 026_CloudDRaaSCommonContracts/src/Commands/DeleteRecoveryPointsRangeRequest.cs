/*
 * Describes a command that deletes one agent's recovery points of one type on one core, for the
 * range from StartTime to EndTime, as a data contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Cloud.DRaaS.Common.Contracts.RecoveryPoints;

namespace Cloud.DRaaS.Common.Contracts.Commands
{
	[DataContract]
	public class DeleteRecoveryPointsRangeRequest : ICommandRequest
	{
		[DataMember]
		public Guid AgentId { get; set; }
		[DataMember]
		public Guid CoreId { get; set; }
		[DataMember]
		public DateTime StartTime { get; set; }
		[DataMember]
		public DateTime EndTime { get; set; }
		[DataMember]
		public RecoveryPointType RecoveryPointsPointType { get; set; }
		[DataMember]
		public string CommandId { get; set; }
		[DataMember]
		public int? PreferredNodeNumber { get; set; }
		/// <summary>
		/// Computed from AgentId as a one-element sequence; it is not a DataMember, so it is absent
		/// from the serialized form.
		/// </summary>
		public IEnumerable<Guid> AgentIds => Enumerable.Repeat(AgentId, 1);
	}
}

/*
 * Describes a command that deletes a set of recovery points, given by id, belonging to one agent
 * on one core, as a data contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Commands
{
	[DataContract]
	public class BatchRecoveryPointDeleteRequest : ICommandRequest
	{
		[DataMember]
		public Guid AgentId { get; set; }
		[DataMember]
		public Guid CoreId { get; set; }

		[DataMember]
		public IEnumerable<RecoveryPointId> RecoveryPointIds { get; set; }
		[DataMember]
		public string CommandId { get; set; }
		[DataMember]
		public int? PreferredNodeNumber { get; set; }
		/// <summary>
		/// An unserialized single-item sequence built from AgentId.
		/// </summary>
		public IEnumerable<Guid> AgentIds => Enumerable.Repeat(AgentId, 1);
	}
}

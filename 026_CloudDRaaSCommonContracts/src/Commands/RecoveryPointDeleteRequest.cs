/*
 * Describes a command that deletes one recovery point, identified by RecoveryPointId, of one agent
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
	public class RecoveryPointDeleteRequest : ICommandRequest
	{
		[DataMember]
		public Guid AgentId { get; set; }

		[DataMember]
		public Guid CoreId { get; set; }

		[DataMember]
		public RecoveryPointId RecoveryPointId { get; set; }
		[DataMember]
		public string CommandId { get; set; }
		[DataMember]
		public int? PreferredNodeNumber { get; set; }
		/// <summary>
		/// Not serialized; it yields AgentId once.
		/// </summary>
		public IEnumerable<Guid> AgentIds => Enumerable.Repeat(AgentId, 1);
	}
}

/*
 * Describes a data integrity check of a single recovery point of one agent on one core, with a
 * SkipChecked flag, as a data contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Commands
{
	[DataContract]
	public class RecoveryPointDataIntegrityCheckRequest : ICommandRequest
	{
		[DataMember]
		public string CommandId { get; set; }
		[DataMember]
		public Guid CoreId { get; set; }
		[DataMember]
		public Guid AgentId { get; set; }
		[DataMember]
		public RecoveryPointId RecoveryPointId { get; set; }
		[DataMember]
		public bool SkipChecked { get; set; }
		[DataMember]
		public int? PreferredNodeNumber { get; set; }
		/// <summary>
		/// A derived one-item sequence of AgentId that is not serialized.
		/// </summary>
		public IEnumerable<Guid> AgentIds => Enumerable.Repeat(AgentId, 1);
	}
}

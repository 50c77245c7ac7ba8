/*
 * Carries a command's id, type, priority, core, agents, recovery points and whether it should
 * expire, as a data contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Commands
{
	[DataContract]
	public class StartCommandExecutionRequest
	{
		[DataMember]
		public string CommandId { get; set; }
		[DataMember]
		public CommandWorkItemType CommandType { get; set; }
		[DataMember]
		public CommandPriority CommandPriority { get; set; }
		[DataMember]
		public Guid CoreId { get; set; }
		/// <summary>
		/// Settable and serialized here, unlike the computed AgentIds on the command request types.
		/// </summary>
		[DataMember]
		public IEnumerable<Guid> AgentIds { get; set; }
		[DataMember]
		public IEnumerable<RecoveryPointId> RecoveryPointIds { get; set; }
		[DataMember]
		public bool ShouldExpire { get; set; }
	}
}

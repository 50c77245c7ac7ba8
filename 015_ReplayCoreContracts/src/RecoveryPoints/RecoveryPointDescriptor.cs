/*
 * Serializable reference that names a recovery point by its string id together with an agent id.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints
{
	[DataContract(Name = "recoveryPointDescriptor", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class RecoveryPointDescriptor
	{
		[DataMember(Name = "recoveryPointId")]
		public string RecoveryPointId { get; set; }

		[DataMember(Name = "agentId")]
		public Guid AgentId { get; set; }
	}
}

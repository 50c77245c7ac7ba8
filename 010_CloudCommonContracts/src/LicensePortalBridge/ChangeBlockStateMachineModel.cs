/*
 * Serializable identifiers for an agent and its core, with a flag marking a hypervisor entry.
 */
using System;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	[DataContract]
	public class ChangeBlockStateMachineModel
	{
		[DataMember]
		public Guid AgentId { get; set; }
		[DataMember]
		public Guid CoreId { get; set; }
		[DataMember]
		public bool IsHypervisor { get; set; }
	}
}

/*
 * Extends the agentless rollback options with an ESX storage-profile setting; since the member is
 * optional, a missing value deserializes to the type's default.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Rollback
{
	[DataContract(Name = "esxAgentlessVirtualMachineRollbackOptions", Namespace = DataContractNamespaces.Management)]
	public class EsxAgentlessVirtualMachineRollbackOptions : AgentlessVirtualMachineRollbackOptions
	{
		[DataMember(Name = "storageProfileRestoreConfiguration", IsRequired = false)]
		public StorageProfileRestoreType StorageProfileRestoreConfiguration { get; set; }
	}
}

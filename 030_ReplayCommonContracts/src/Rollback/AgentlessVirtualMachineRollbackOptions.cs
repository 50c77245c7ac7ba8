/*
 * Carries agentless virtual machine rollback options as a data contract; the known-type entry lets
 * the ESX subclass travel wherever this base type is declared.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Rollback
{
	[DataContract(Name = "agentlessVirtualMachineRollbackOptions", Namespace = DataContractNamespaces.Management)]
	[KnownType(typeof(EsxAgentlessVirtualMachineRollbackOptions))]
	public class AgentlessVirtualMachineRollbackOptions
	{
		[DataMember(Name = "restoreVirtualMachineConfiguration", IsRequired = false)]
		public bool RestoreVirtualMachineConfiguration { get; set; }
	}
}

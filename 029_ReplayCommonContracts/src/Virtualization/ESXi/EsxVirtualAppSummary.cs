/*
 * Summary of a vApp that holds its own virtual machines. EsxServerSummary adds these to its lists
 * alongside the machines from resource pools, which is why VirtualMachines starts empty.
 */
namespace Replay.Common.Contracts.Virtualization.ESXi
{
    using Replay.Common.Contracts;
    using System.Runtime.Serialization;

    [DataContract(Name = "esxVirtualAppSummary", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EsxVirtualAppSummary : EsxObjectBaseSummary
    {
        public EsxVirtualAppSummary()
        {
            VirtualMachines = new EsxVirtualMachineSummaryCollection();
        }

        [DataMember(Name = "virtualMachines")]
        public EsxVirtualMachineSummaryCollection VirtualMachines { get; set; }
    }
}

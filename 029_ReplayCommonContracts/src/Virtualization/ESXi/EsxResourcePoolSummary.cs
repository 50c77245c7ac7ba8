/*
 * Summary of a resource pool: its virtual machines, the id of its parent pool, and whether it is
 * the root pool.
 */
namespace Replay.Common.Contracts.Virtualization.ESXi
{
    using Replay.Common.Contracts;
    using System.Runtime.Serialization;

    [DataContract(Name = "resourcePoolSummary", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EsxResourcePoolSummary : EsxObjectBaseSummary
    {
        public EsxResourcePoolSummary()
        {
            // Starts empty, because EsxServerSummary enumerates VirtualMachines without a null
            // check.
            VirtualMachines = new EsxVirtualMachineSummaryCollection();
        }

        [DataMember(Name = "virtualMachines")]
        public EsxVirtualMachineSummaryCollection VirtualMachines { get; set; }

        /// <summary>
        /// Peers see the name in the attribute, not the property name, so the format depends on
        /// that string exactly as written.
        /// </summary>
        [DataMember(Name = "parentResorcePoolId")]
        public string ParentResourcePoolId { get; set; }

        [DataMember(Name = "isRoot")]
        public bool IsRoot { get; set; }
    }
}

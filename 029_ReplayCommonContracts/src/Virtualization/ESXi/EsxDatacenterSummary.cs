/*
 * Describes one datacenter, holding its compute resources and a ReadOnlyApi flag. EsxServerSummary
 * descends from here into compute resources when it lists virtual machines.
 */
namespace Replay.Common.Contracts.Virtualization.ESXi
{
    using Replay.Common.Contracts;
    using System.Runtime.Serialization;

    [DataContract(Name = "datacenterSummary", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EsxDatacenterSummary : EsxObjectBaseSummary
    {
        public EsxDatacenterSummary()
        {
            // Starts empty, because EsxServerSummary enumerates this list without a null check.
            ComputeResources = new EsxComputeResourceSummaryCollection();
        }

        [DataMember(Name = "computeresources")]
        public EsxComputeResourceSummaryCollection ComputeResources { get; set; }

        [DataMember(Name = "readOnlyApi")]
        public bool ReadOnlyApi { get; set; }
    }
}

/*
 * Describes one compute resource as a data contract, holding the datastores, resource pools,
 * virtual apps, host systems and supported virtual machine versions found under it.
 * EsxServerSummary walks ResourcePools and VirtualApps here to gather virtual machines.
 */
namespace Replay.Common.Contracts.Virtualization.ESXi
{
    using Replay.Common.Contracts;
    using System.Runtime.Serialization;

    [DataContract(Name = "computeResourceSummary", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EsxComputeResourceSummary : EsxObjectBaseSummary
    {
        /// <summary>
        /// Starts every list empty so callers can add without null checks. The
        /// DataContractSerializer skips constructors, so after deserialization a list missing from
        /// the data stays null.
        /// </summary>
        public EsxComputeResourceSummary()
        {
            Datastores = new EsxDatastoreSummaryCollection();
            ResourcePools = new EsxResourcePoolSummaryCollection();
            SupportedVirtualMachineVersions = new EsxObjectBaseSummaryCollection();
            VirtualApps = new EsxVirtualAppSummaryCollection();
            EsxHostSystems = new EsxHostSystemSummaryCollection();
        }

        [DataMember(Name = "datastores")]
        public EsxDatastoreSummaryCollection Datastores { get; set; }

        [DataMember(Name = "resourcePools")]
        public EsxResourcePoolSummaryCollection ResourcePools { get; set; }

        [DataMember(Name = "supportedVirtualMachineVersions")]
        public EsxObjectBaseSummaryCollection SupportedVirtualMachineVersions { get; set; }

        [DataMember(Name = "virtualApps")]
        public EsxVirtualAppSummaryCollection VirtualApps { get; set; }

        [DataMember(Name = "hostSystems")]
        public EsxHostSystemSummaryCollection EsxHostSystems { get; set; }
    }
}

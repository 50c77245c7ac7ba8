using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Common.Contracts.Virtualization.ESXi
{
    /// <summary>
    /// Defines an <see cref="EsxVirtualMachinesSummaryRequest"/> borrowed from the <see cref="EsxServerSummaryRequest"/> type
    /// but defines a request for virtual machines
    /// </summary>
    [DataContract(Name = "esxServerVirtualMachinesSummaryRequest", Namespace = MasterProtocol.Namespace)]
    public class EsxVirtualMachinesSummaryRequest : EsxServerSummaryRequest
    {
        /// <summary>
        /// Gets or sets parent managed entities of the <see cref="EsxServer"/>
        /// </summary>
        [DataMember(Name = "parentIds")]
        public StringCollection ParentIds { get; set; }

        /// <summary>
        /// Gets or sets whether will be returned only virtual machines available for protection
        /// depends on the data connection type.
        /// </summary>
        [DataMember(Name = "isAvailableOnly")]
        public bool IsAvailableOnly { get; set; }

        /// <summary>
        /// Chaining to the base constructor makes VcenterPort start at -1. ParentIds stays null and
        /// IsAvailableOnly stays false.
        /// </summary>
        public EsxVirtualMachinesSummaryRequest(): base()
        {
        }
    }
}

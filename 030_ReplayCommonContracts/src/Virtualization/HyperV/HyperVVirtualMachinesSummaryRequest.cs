namespace Replay.Common.Contracts.Virtualization.HyperV
{
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Metadata;

    /// <summary>
    /// Request to get VMs from HyperV.
    /// </summary>
    [DataContract(Name = "esxServerVirtualMachinesSummaryRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class HyperVVirtualMachinesSummaryRequest : HyperVServerSummaryRequest
    {
        #region Public properties

        /// <summary>
        /// If true, request only machines that ARE available for protect in job
        /// either HyperV host and that have no job or HyperV cluster and its guest VMs.
        /// Default false, request all VMs either HyperV host or/and cluster.
        /// </summary>
        [DataMember(Name = "isAvailableOnly")]
        public bool IsAvailableOnly { get; set; }
        
        #endregion
    }
}

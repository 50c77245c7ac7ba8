using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Appliance.Virtual
{
    /// <summary>
    /// Contains deployment plan creation parameters for the Virtual Edition 
    /// </summary>
    [DataContract(Name = "virtualApplianceProvisioningPlanRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Serializable]
    public sealed class VirtualApplianceProvisioningPlanRequest : ProvisioningPlanRequest
    {
        /// <summary>
        /// Kept as a string here, while the capacity estimate request carries the storage location
        /// as a Guid.
        /// </summary>
        [DataMember(Name = "targetStorageLocationId")]        
        public string TargetStorageLocationId { get; set; }
    }
}

using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Appliance.Virtual
{
    /// <summary>
    /// A request to perform repository size estimation based on available free space, license restrictions and storage configuration
    /// </summary>        
    [DataContract(Name = "virtualApplianceEstimateRepositoryCapacityRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Description("A request to perform repository size estimation based on available free space, license restrictions and storage configuration")]
    public class VirtualApplianceEstimateRepositoryCapacityRequest : EstimateRepositoryCapacityRequestBase
    {
        /// <summary>
        /// Gets or sets the Id of a storage location on which to provision the repository
        /// </summary>
        [DataMember(Name = "storageLocationId")]
        [Description("Storage location identifier.")]
        public Guid StorageLocationId { get; set; }
    }
}

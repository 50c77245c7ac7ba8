using Replay.Common.Contracts.Repositories;
using Replay.Core.Contracts.Appliance.Virtual; 
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Replay.Core.Contracts.Appliance
{
    /// <summary>
    /// A request to perform repository size estimation based on available free space, license restrictions and storage configuration
    /// </summary>
    [DataContract(Name = "estimateRepositoryCapacityRequestBase", Namespace = ReplayConstants.DataContractNamespace)]
    [Description("A request to perform repository size estimation based on available free space, license restrictions and storage configuration")]
    [KnownType(typeof(VirtualApplianceEstimateRepositoryCapacityRequest))]
    public abstract class EstimateRepositoryCapacityRequestBase
    {
        /// <summary>
        /// Repository identifier.
        /// If not specified it is assumed that create repository will be performed, otherwise - expand
        /// </summary>
        [DataMember(Name = "repositoryId")]
        [Description("Repository identifier. If not specified it is assumed that create repository will be performed, otherwise - expand")]
        public string RepositoryId { get; set; }

        /// <summary>
        /// Gets or sets the type of backup repository.
        /// </summary>
        [DataMember(Name = "repositoryType")]
        public RepositoryType RepositoryType { get; set; }
    }
}

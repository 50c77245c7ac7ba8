/*
 * Repository content settings for a new appliance volume: name, id, type and type-specific
 * parameters, with the volume type fixed to Repository. No Namespace is given, so the contract
 * takes the default namespace built from the CLR namespace.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Common.Contracts.Agents;
using Replay.Common.Contracts.Appliance;
using Replay.Common.Contracts.Repositories;
using Replay.Core.Contracts.Appliance.VirtualDiskContent.Repository;

namespace Replay.Core.Contracts.Appliance.VirtualDiskContent.ContentParameters
{
    /// <summary>
    /// Represents installation parameters for repository  
    /// </summary>
    [DataContract(Name = "repoContentParams")]
    public sealed class RepositoryContentParameters : VirtualDiskContentParameters
    {
        [DataMember(Name = "repoName")]
        public string RepositoryName { get; set; }

        [DataMember(Name = "repositoryId")]
        public string RepositoryId { get; set; }

        [DataMember(Name = "repositoryType")]
        public RepositoryType RepositoryType {get;set;}

        [DataMember(Name = "repositoryParameters")]
        public RepositoryTypeSpecificContentParameters RepositoryParameters
        {
            get;
            set;
        }
        
        /// <summary>
        /// Not serialized, so a deserialized instance still reports Repository from its runtime
        /// type.
        /// </summary>
        public override ApplianceVolumeTypes ApplianceVolumeType { get { return ApplianceVolumeTypes.Repository; } }
    }
}

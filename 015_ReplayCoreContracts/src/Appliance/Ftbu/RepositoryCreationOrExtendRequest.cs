using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Appliance;
using Replay.Common.Contracts.Repositories;
using Replay.Core.Contracts.Appliance.VirtualDiskContent.Repository;

namespace Replay.Core.Contracts.Appliance.Ftbu
{
    /// <summary>
    /// Represents repository configuration.
    /// </summary>
    [Serializable]    
    [DataContract(Name = "repositoryCreationOrExtendRequest", Namespace = "http://ralridor.com/management/api/2010/05")]      
    public class RepositoryCreationOrExtendRequest
    {
        /// <summary>
        /// Repository identifier
        /// </summary>
        [DataMember(Name = "id")]
        public String Id { get; set; }

        /// <summary>
        /// Repository name
        /// </summary>
        [DataMember(Name = "name")]
        public String Name { get; set; }

        /// <summary>
        /// Repository type
        /// </summary>
        [DataMember(Name = "repositoryType")]
        public RepositoryType RepositoryType { get; set; }

        /// <summary>
        /// The size of the repository in bytes
        /// </summary>
        [DataMember(Name = "repositorySize")]
        public UInt64 RepositorySize { get; set; }

        /// <summary>
        /// Repository specific parameters
        /// </summary>
        [DataMember(Name = "repositoryParameters")]        
        public RepositoryTypeSpecificContentParameters RepositoryParameters { get; set; }
    }
}

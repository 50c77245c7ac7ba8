using Replay.Common.Contracts.Appliance;
using Replay.Common.Contracts.Repositories;
using Replay.Core.Contracts.Appliance.VirtualDiskContent.Repository;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Appliance
{
    /// <summary>
    /// A request to create appliance repository
    /// </summary>
    [Serializable]
    [DataContract(Name = "createApplianceRepositoryRequest", Namespace = ReplayConstants.DataContractNamespace)]
    [Description("A request to create appliance repository")]
    public class CreateApplianceRepositoryRequest
    {
        /// <summary>
        /// Gets or sets the name of the application appliance repository.
        /// </summary>
        [DataMember(Name = "repositoryName")]
        public string RepositoryName { get; set; }

        /// <summary>
        /// Gets or sets the repository type
        /// </summary>
        [DataMember(Name = "repositoryType")]
        public RepositoryType RepositoryType { get; set; }

        /// <summary>
        /// Gets or sets virtual disk creation parameters
        /// </summary>
        [DataMember(Name = "virtualDiskCreationParameters")]
        public VirtualDiskCreationParametersBase VirtualDiskCreationParameters { get; set; }

        /// <summary>
        /// Gets or sets the repository parameters.
        /// </summary>
        [DataMember(Name = "repositoryParameters")]
        public RepositoryTypeSpecificContentParameters RepositoryParameters { get; set; }
    }
}

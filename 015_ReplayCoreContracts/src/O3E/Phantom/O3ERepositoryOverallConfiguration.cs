using System;
using System.Runtime.Serialization;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Core.Contracts.Repositories.O3E.Phantom;

namespace Replay.Core.Contracts.O3E.Phantom
{
    [DataContract(Name = "o3ePhantomRepositoryOverallConfiguration", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]
    public class O3ERepositoryOverallConfiguration
    {        
        [DataMember(Name = "configuration")]
        public O3ERepositoryConfiguration Configuration { get; set; }

        [DataMember(Name = "repositorySpecification")]
        public O3ERepositorySpecification RepositorySpecification { get; set; }

        [DataMember(Name = "securityConfiguration")]
        public O3ESecurityConfiguration SecurityConfiguration { get; set; }

        [DataMember(Name = "serverConfiguration")]
        public O3EServerConfiguration ServerConfiguration { get; set; }

        /// <summary>
        /// Unique identifier which helps identify the original deployment session which is resposible for the repository creation.
        /// It is used for rolling back configuration to original state after failure.
        /// </summary>
        [DataMember(Name = "deploymentSessionGuid")]
        public Guid DeploymentSessionGuid { get; set; }

        /// <summary>
        /// Indicates that it is neccecary to create a repository with related data loss.
        /// DataLoss reinstall should usually happen only in case when Phantom installation is corrupted for the repository,
        /// also we need to prompt the user for a confirmation in this case from the UI.
        /// 
        /// This parameter is respected only for Repositories deployment process: 
        ///  - on Repository client on appliance
        ///  - on manual repository creation in UI)
        /// </summary>
        [DataMember(Name = "reinstallWithDataLossRequired")]
        public bool ReinstallWithDataLossRequired { get; set; }

        /// <summary>
        /// Indicates that when a repository is created on an unknown server (e.g. the server has been reinstalled),
        /// all recovery points will be loaded from the repository. This field is used when we check for repository on a local server
        /// and want to add this repository with all the recovery points.
        /// </summary>
        [DataMember(Name = "shouldLoadRecoveryPoints")]
        public bool ShouldLoadRecoveryPoints { get; set; }

        /// <summary>
        /// Sent together with the rest of the configuration, so anything that logs or persists this
        /// contract also carries the passphrase.
        /// </summary>
        [DataMember(Name = "storageGroupPassphrase")]
        public String StorageGroupPassphrase { get; set; }
    }
}

/*
 * Request for a background job that sets up a repository on an O3E Phantom server. It carries
 * flags for deploying, opening an existing repository, reinstalling with data loss and loading
 * recovery points. It also holds credentials, a deployment session ID and separate security,
 * server and repository configurations. O3ERepositorySpecification.ToConfiguration produces the
 * repository configuration.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.O3E.Phantom;

namespace Replay.Core.Contracts.Repositories.O3E.Phantom
{
    [Serializable]
    [DataContract(Name = "o3ePhantomCreateRepositoryJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class O3EPhantomCreateRepositoryJobRequest : BackgroundJobRequest
    {
        [DataMember(Name = "isDeployRequired")]
        public bool IsDeployRequired { get; set; }

        [DataMember(Name = "openExisting")]
        public bool OpenExisting { get; set; }

        [DataMember(Name = "reinstallWithDataLossRequired")]
        public bool ReinstallWithDataLossRequired { get; set; }

        [DataMember(Name = "o3eCredentials")]
        public O3ECredentials O3ECredentials { get; set; }

        [DataMember(Name = "deploymentSessionId")]
        public Guid DeploymentSessionId { get; set; }

        [DataMember(Name = "shouldLoadRecoveryPoints")]
        public bool ShouldLoadRecoveryPoints { get; set; }
        
        [DataMember(Name = "securityConfiguration")]
        public O3ESecurityConfiguration SecurityConfiguration { get; set; }

        [DataMember(Name = "serverConfiguration")]
        public O3EServerConfiguration ServerConfiguration { get; set; }

        [DataMember(Name = "repositoryConfiguration")]
        public O3ERepositoryConfiguration RepositoryConfiguration { get; set; }

        /// <summary>
        /// Unlike the credentials, this is a bare string member, and it is serialized with the rest
        /// of the request.
        /// </summary>
        [DataMember(Name = "storageGroupPassphrase")]
        public string StorageGroupPassphrase { get; set; }
    }
}

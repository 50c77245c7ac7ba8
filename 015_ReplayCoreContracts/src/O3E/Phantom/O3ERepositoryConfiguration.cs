using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Replay.Common.O3E.Phantom.Contracts;
using System;
using Replay.Core.Contracts.Repositories;

namespace Replay.Core.Contracts.O3E.Phantom
{
    [Serializable]
    [DataContract(Name = "o3ePhantomRepositoryConfiguration", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]
    public class O3ERepositoryConfiguration : O3ERepositoryBasicConfiguration
    {
        public O3ERepositoryConfiguration()
        {
            // Defaults to following the global core setting unless a caller sets a check state
            // explicitly.
            RepositoryCheckState = RepositoryCheckState.UseGlobalCoreConfiguration;
        }

        [DataMember(Name = "repositoryCheckState")]
        public RepositoryCheckState RepositoryCheckState { get; set; }

        [DataMember(Name = "canLoadSnapshotsFromFastCache")]
        public bool CanLoadSnapshotsFromFastCache { get; set; }

        /// <summary>
        /// Indicates whether this repository is  exclusively locked. This means that no one is able to alter any configuration settings of the repository. 
        /// </summary>
        [DataMember(Name = "isFrozen")]
        public bool IsFrozen { get; set; }
    }
}

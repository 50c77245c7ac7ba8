/*
 * Data contract that pairs one repository directory with a set of repository IDs, serialized as
 * location and repoIds in the management API namespace.
 */
namespace Replay.Core.Contracts.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using CoreConfigurationBackupRestore;

    [Serializable]
    [DataContract(Name = "addrepositoriesdirectory", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AddRepositoriesDirectory
    {
        /// <summary>
        /// Both arguments are stored as given without checks, so a null location or ID sequence
        /// reaches serialization unchanged.
        /// </summary>
        public AddRepositoriesDirectory(RepositoryDirectory location, IEnumerable<Guid> repoIds)
        {
            this.Location = location;
            this.RepoIds = repoIds;
        }

        [DataMember(Name = "location")]
        public RepositoryDirectory Location { get; set; }

        [DataMember(Name = "repoIds")]
        public IEnumerable<Guid> RepoIds { get; set; }
    }
}

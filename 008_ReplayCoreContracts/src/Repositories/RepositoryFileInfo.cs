using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// A repository files (the caller is the one who sets the id so a certain correlation between the reposFile returned and the ids in the guids).
    /// </summary>
    [DataContract(Name = "reposFileInfo", Namespace = "http://contracts.example/management/api/2010/05")]
    public class RepositoryFileInfo
    {
        /// <summary>
        /// Gets or sets the repo's file specification.
        /// </summary>
        [DataMember(Name = "spec")]
        public RepositoryFileSpecification Specification { get; set; }

        /// <summary>
        /// Gets or sets the repo's file stats.
        /// </summary>
        [DataMember(Name = "stats")]
        public RepositoryFileStats Stats { get; set; }

        /// <summary>
        /// Gets or sets the repo's file id.
        /// </summary>
        [DataMember(Name = "id")]
        public Guid Id { get; set; }
    }
}

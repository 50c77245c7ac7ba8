using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Repositories;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Defines various information a about a repository.
    /// </summary>
    [DataContract(Name = "repoSummaryInfo", Namespace = "http://contracts.example/management/api/2010/05")]
    public class RepositorySummaryInfo
    {
        /// <summary>
        /// Gets or sets the unique ID of this repository.
        /// </summary>
        [DataMember(Name = "id")]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the information used to create this instance.
        /// </summary>
        [DataMember(Name = "spec")]
        public RepositorySpecification Specification { get; set; }

        /// <summary>
        /// Gets or sets the current state of this repository.
        /// </summary>
        [DataMember(Name = "status")]
        public RepositoryStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the current maintenance state of this repository.
        /// </summary>
        [DataMember(Name = "repositoryMaintenanceState")]
        public RepositoryMaintenanceState RepositoryMaintenanceState { get; set; }

        /// <summary>
        /// Gets or sets the error details in case this repository is in an error state.
        /// </summary>
        [DataMember(Name = "errorDetail")]
        public WCFClientBase.ServerError ErrorDetail { get; set; }

        /// <summary>
        /// Gets or sets the total size of this repository volume in bytes.
        /// </summary>
        [DataMember(Name = "size")]
        public UInt64 Size { get; set; }

        /// <summary>
        /// Gets or sets the amount of unused space in this repository in bytes.
        /// </summary>
        [DataMember(Name = "free")]
        public UInt64 Free { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is a network repository.
        /// </summary>
        [DataMember(Name = "network")]
        public bool IsNetworkRepository { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this repository is a candidate for a check.
        /// </summary>
        [DataMember(Name = "repositoryCheckState")]
        public RepositoryCheckState RepositoryCheckState { get; set; }

        /// <summary>
        /// Gets or sets the files associated with this repository.
        /// </summary>
        [DataMember(Name = "files")]
        public Collection<RepositoryFileInfo> Files { get; set; }

        /// <summary>
        /// Gets or sets the repository type.
        /// </summary>
        [DataMember(Name = "repositoryType")]
        public RepositoryType RepositoryType { get; set; }

        /// <summary>
        /// Gets or sets the name of the repository.
        /// </summary>
        [DataMember(Name = "repositoryName")]
        public string RepositoryName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the repository has frozen storage.
        /// </summary>
        [DataMember(Name = "isRepositoryFrozen")]
        public bool IsRepositoryFrozen { get; set; }

        /// <summary>
        /// Gets or sets the agents count.
        /// </summary>
        [DataMember(Name = "agentsCount")]
        public int AgentsCount { get; set; }

        /// <summary>
        /// Gets or sets the location of the repository.
        /// </summary>
        [DataMember(Name = "location")]
        public string Location { get; set; }
    }
}

using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Defines various information a about a repository.
    /// </summary>
    [DataContract(Name = "reposInfo", Namespace = "http://contracts.example/management/api/2010/05")]
    public class RepositoryInfo : RepositorySummaryInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RepositoryInfo"/> class.
        /// </summary>
        public RepositoryInfo()
        {
            // Stats starts non-null for new instances; deserialized ones get whatever the payload
            // holds.
            this.Stats = new RepositoryStats();
        }

        /// <summary>
        /// Gets or sets the information about the files that form the repository.
        /// </summary>
        [DataMember(Name = "stats")]
        public RepositoryStats Stats { get; set; }

        /// <summary>
        /// Gets or sets the repository optimization state.
        /// </summary>
        [DataMember(Name = "optimizationState")]
        public RepositoryOptimizationState OptimizationState { get; set; }
    }
}

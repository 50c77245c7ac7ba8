using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// A repository files (the caller is the one who sets the id so a certain correlation between the reposFile returned and the ids in the guids).
    /// </summary>
    [DataContract(Name = "reposFilesSpec", Namespace = "http://contracts.example/management/api/2010/05")]
    public class RepositoryFilesSpecification
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RepositoryFilesSpecification"/> class.
        /// </summary>
        public RepositoryFilesSpecification()
        {
            // Starts empty and non-null, though a deserialized instance can still carry null.
            this.FileSpecifications = new Collection<RepositoryFileSpecification>();
        }

        /// <summary>
        /// Gets or sets the repo's file specification.
        /// </summary>
        [DataMember(Name = "fileSpecs", Order = 1)]
        public Collection<RepositoryFileSpecification> FileSpecifications { get; set; }
    }
}

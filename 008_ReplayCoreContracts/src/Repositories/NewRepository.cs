using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Structure containing all information required to create a new repository.
    /// </summary>
    [DataContract(Name = "newRepos", Namespace = "http://contracts.example/management/api/2010/05")]
    public class NewRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NewRepository"/> class.
        /// </summary>
        public NewRepository()
        {
            // Both members start non-null so callers can fill them without null checks;
            // deserialization does not run this constructor, so missing members can still arrive
            // as null.
            this.Specification = new RepositorySpecification();
            this.FileSpecifications = new Collection<RepositoryFileSpecification>();
        }

        /// <summary>
        /// Repository specification.
        /// </summary>
        [DataMember(Name = "spec", Order = 1)]
        public RepositorySpecification Specification { get; set; }

        /// <summary>
        /// Files specification.
        /// </summary>
        [DataMember(Name = "fileSpecs", Order = 2)]
        public Collection<RepositoryFileSpecification> FileSpecifications { get; set; }
    }
}

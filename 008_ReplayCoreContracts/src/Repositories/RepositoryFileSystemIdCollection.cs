using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Collection of repository file system ids.
    /// </summary>
    [CollectionDataContract(
        Name = "repositoryFileSystemIds",
        ItemName = "id",
        Namespace = "http://contracts.example/management/api/2010/05")]
    public class RepositoryFileSystemIdCollection : Collection<Guid>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RepositoryFileSystemIdCollection"/> class.
        /// </summary>
        public RepositoryFileSystemIdCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RepositoryFileSystemIdCollection"/> class.
        /// </summary>
        /// <param name="ids">Collection of repository file system ids.</param>
        public RepositoryFileSystemIdCollection(IEnumerable<Guid> ids)
        {
            // Items are added in the order given and duplicates are kept; a null argument throws.
            foreach (var id in ids)
            {
                this.Add(id);
            }
        }
    }
}

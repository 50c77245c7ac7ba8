/*
 * Serializable list of RepositoryPath entries, written as repositoryPath elements inside a
 * repositoryPathCollection.
 */
namespace Replay.Reporting.Contracts.SummaryReport
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.Serialization;

    [CollectionDataContract(Name = "repositoryPathCollection",
                            ItemName = "repositoryPath",
                            Namespace = ManagementNamespace.Namespace)]
    public class RepositoryPathCollection : Collection<RepositoryPath>
    {
        public RepositoryPathCollection()
        {
        }

        /// <summary>
        /// ToList copies the paths into a new list, so later changes to the source are not
        /// reflected. A null argument throws ArgumentNullException.
        /// </summary>
        public RepositoryPathCollection(IEnumerable<RepositoryPath> paths) : base(paths.ToList())
        {
        }
    }
}

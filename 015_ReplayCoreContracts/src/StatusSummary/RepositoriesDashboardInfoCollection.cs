/*
 * List of repository dashboard entries whose elements are serialized under the name repos.
 */
namespace Replay.Core.Contracts.StatusSummary
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    [CollectionDataContract(Name = "repositoriesDashboardInfo",
        ItemName = "repos", 
        Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class RepositoriesDashboardInfoCollection : Collection<RepositoryDashboardInfo>
    {
        public RepositoriesDashboardInfoCollection()
            : base()
        { }

        /// <summary>
        /// Wraps source rather than copying it, so later changes to source show through, and a null
        /// source throws ArgumentNullException.
        /// </summary>
        public RepositoriesDashboardInfoCollection(System.Collections.Generic.IList<RepositoryDashboardInfo> source)
            : base(source)
        { }
    }
}

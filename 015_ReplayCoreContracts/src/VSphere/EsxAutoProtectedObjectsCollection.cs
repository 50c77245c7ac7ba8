using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents a collection of ESX auto-protected objects,
    /// which could be e.g.: datacenter, cluster, resource pool, host or virtual machine.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "esxAutoProtectedObjects", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class EsxAutoProtectedObjectsCollection : Collection<EsxAutoProtectedObject>
    {
        /// <summary>
        /// Gets the item with specific Id or null
        /// </summary>
        /// <param name="id">Gets the id of searched item</param>
        /// <returns>Returns the item with specific Id or NULL</returns>
        public EsxAutoProtectedObject FindById(string id)
        {
            // The id match here ignores case, while the == operator on items is case-sensitive.
            // The same pair of ids can therefore be found by this search and still compare
            // unequal. Returns the first match, or null.
            return this.FirstOrDefault(o => string.Equals(o.Id, id, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Gets the item with specific path or null
        /// </summary>
        /// <param name="path">Gets the path of searched item</param>
        /// <returns>Returns the item with specific path or NULL</returns>
        public EsxAutoProtectedObject FindByPath(string path)
        {
            // The path match is case-sensitive and returns the first match. Passing null finds an
            // item whose Path is null.
            return this.FirstOrDefault(o => string.Equals(o.Path, path, StringComparison.Ordinal));
        }
    }
}

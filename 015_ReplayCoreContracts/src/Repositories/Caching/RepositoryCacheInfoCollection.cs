/*
 * A serializable list of repository cache info entries, written as "repositoriesCacheInfo" with
 * each element named "repositoryCacheInfo".
 */
#region

using System.Collections.ObjectModel;
using System.Runtime.Serialization;

#endregion

namespace Replay.Core.Contracts.Repositories.Caching
{
    [CollectionDataContract(ItemName = "repositoryCacheInfo", Name = "repositoriesCacheInfo",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RepositoryCacheInfoCollection : Collection<RepositoryCacheInfo>
    {
        public RepositoryCacheInfoCollection()
        {
        }
    }
}

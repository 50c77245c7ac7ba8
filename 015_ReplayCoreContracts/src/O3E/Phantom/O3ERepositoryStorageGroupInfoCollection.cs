/*
 * Serializable collection of storage group infos under the contract name
 * o3eRepositoryStorageGroupInfos.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using Replay.Common.O3E.Phantom.Contracts.Storage;

namespace Replay.Core.Contracts.O3E.Phantom
{
    [CollectionDataContract(Name = "o3eRepositoryStorageGroupInfos", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]
    public class O3ERepositoryStorageGroupInfoCollection: Collection<O3EStorageGroupInfo>
    {
        public O3ERepositoryStorageGroupInfoCollection() {}

        /// <summary>
        /// A source that is already an IList is wrapped, not copied, so later changes to it show
        /// through; any other sequence is materialized with ToList, and a null source makes ToList
        /// throw.
        /// </summary>
        public O3ERepositoryStorageGroupInfoCollection(IEnumerable<O3EStorageGroupInfo> source)
            : base(source as IList<O3EStorageGroupInfo> ?? source.ToList())
        {
        }
    }
}

/*
 * A data-contract collection of per-volume related-server entries, created empty or filled from a
 * sequence.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionAlgorithms;

namespace Replay.Core.Contracts.HyperV.RelatedServers
{
    [CollectionDataContract(Name = "volumeRelatedServersCollection", ItemName = "volumeRelatedServers", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VolumeRelatedServersCollection : Collection<VolumeRelatedServers>
    {
        public VolumeRelatedServersCollection()
        {
        }

        /// <summary>
        /// Items are added through the AddRange extension, so the collection does not wrap the
        /// given sequence.
        /// </summary>
        public VolumeRelatedServersCollection(IEnumerable<VolumeRelatedServers> volumesRelatedServers)
        {
            this.AddRange(volumesRelatedServers);
        }
    }
}

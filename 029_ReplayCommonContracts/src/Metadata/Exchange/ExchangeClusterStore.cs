/*
 * Data contract for clustered Exchange storage that records the storage type, the destination
 * path, the network name and the virtual servers hosted on it, serialized in the member order
 * given.
 */
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata.Cluster;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Replay.Common.Contracts.Metadata.Exchange
{
    [DataContract(Name = "exchangeClusterStore", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ExchangeClusterStore : ClusterResource
    {
        public ExchangeClusterStore()
        {
            // DataContractSerializer does not run this constructor, so a deserialized instance
            // holds whatever collection the payload supplies.
            ExchangeVirtualServers = new ExchangeVirtualServerCollection();
        }

        [DataMember(Name = "clusteredStorageType", Order = 1)]
        public ExchangeClusterType ClusteredStorageType { get; set; }

        [DataMember(Name = "destPath", Order = 2)]
        public string DestinationPath { get; set; }

        [DataMember(Name = "networkName", Order = 3)]
        public string NetworkName { get; set; }

        /// <summary>
        /// No Name is given, so the element is serialized under the property name.
        /// </summary>
        [DataMember(Order = 4)]
        public ExchangeVirtualServerCollection ExchangeVirtualServers { get; set; }
    }
}

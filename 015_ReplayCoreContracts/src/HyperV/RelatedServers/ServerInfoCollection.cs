/*
 * A data-contract collection of ServerInfo items with XML item name serverInfo. It can be created
 * empty or filled from a sequence.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionAlgorithms;

namespace Replay.Core.Contracts.HyperV.RelatedServers
{
    [CollectionDataContract(Name = "serverInfoCollection", ItemName = "serverInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ServerInfoCollection : Collection<ServerInfo>
    {
        public ServerInfoCollection()
        {
        }

        /// <summary>
        /// Fills the collection through the AddRange extension instead of wrapping the source.
        /// </summary>
        public ServerInfoCollection(IEnumerable<ServerInfo> serversInfo)
        {
            this.AddRange(serversInfo);
        }
    }
}

/*
 * Data contract for an Exchange virtual server as a cluster resource group, adding only the
 * virtual server's name to the inherited members.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Cluster;

namespace Replay.Common.Contracts.Metadata.Exchange
{
  [DataContract(Name = "evs", Namespace = "http://recovery.example/management/api/2010/05")]
  public class ExchangeVirtualServer : ClusterResourceGroup
  {
    [DataMember(Order = 1)]
    public string VirtualServerName { get; set; }
  }
}

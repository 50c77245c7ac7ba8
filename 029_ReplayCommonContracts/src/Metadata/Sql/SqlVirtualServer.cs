/*
 * Models a cluster resource group that carries a virtual server name and a local name. Its data
 * members have no explicit names, so the property names themselves are used when serialized.
 */
namespace Replay.Common.Contracts.Metadata.Sql
{
  using global::System.Runtime.Serialization;

  using Replay.Common.Contracts.Metadata.Cluster;

  [DataContract(Name = "sqlvs", Namespace = "http://ralridor.com/management/api/2010/05")]
  public class SqlVirtualServer : ClusterResourceGroup
  {
    [DataMember(Order = 1)]
    public string VirtualServerName { get; set; }

    [DataMember(Order = 2)]
    public string LocalName { get; set; }
  }
}

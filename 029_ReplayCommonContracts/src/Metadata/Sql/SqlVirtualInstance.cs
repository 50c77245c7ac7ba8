/*
 * Models a SQL instance as a cluster resource. It adds an optional metadata error plus the virtual
 * server name and local instance name, all serialized in a fixed order.
 */
namespace Replay.Common.Contracts.Metadata.Sql
{
  using global::System.Runtime.Serialization;

  using Replay.Common.Contracts.Metadata.Cluster;

  using WCFClientBase;

  [DataContract(Name = "sqlVirtualInstance", Namespace = "http://ralridor.com/management/api/2010/05")]
  public class SqlVirtualInstance : ClusterResource
  {
    [DataMember(Name = "metadataError", Order = 1)]
    public ServerError MetadataError { get; set; }

    [DataMember(Name = "virtualServerName", Order = 2)]
    public string VirtualServerName { get; set; }

    [DataMember(Name = "localInstanceName", Order = 3)]
    public string LocalInstanceName { get; set; }
  }
}

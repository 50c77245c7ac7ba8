/*
 * Models an availability group as a cluster resource that carries its own database list and a flag
 * telling whether that list has been filled.
 */
namespace Replay.Common.Contracts.Metadata.Sql
{
  using global::System.Runtime.Serialization;

  using Replay.Common.Contracts.Metadata.Cluster;

  [DataContract(Name = "sqlAvailabilityGroup", Namespace = "http://ralridor.com/management/api/2010/05")]
  public class SqlAvailabilityGroup : ClusterResource
  {
    public SqlAvailabilityGroup()
    {
      // Starts empty because the setter is private, so callers add databases to this collection
      // rather than replacing it.
      this.Databases = new DatabaseCollection();
    }

    [DataMember(Name = "databases", Order = 1)]
    public DatabaseCollection Databases { get; private set; }

    [DataMember(Name = "areDatabasesFilled", Order = 2)]
    public bool AreDatabasesFilled { get; set; }
  }
}

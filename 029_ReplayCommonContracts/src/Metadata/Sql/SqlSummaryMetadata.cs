/*
 * Holds the short-form instance list for a machine and reports SQL Server as installed when that
 * list has at least one entry. The list starts empty and has a private setter.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Sql
{
  [DataContract(Name = "sqlSummaryMetadata", Namespace = "http://ralridor.com/management/api/2010/05")]
  public class SqlSummaryMetadata
  {
    public SqlSummaryMetadata()
    {
      Instances = new InstanceSummaryCollection();
    }

    [DataMember(Name = "instances", Order = 1)]
    public InstanceSummaryCollection Instances { get; private set; }

    public bool IsSqlServerInstalled { get { return Instances != null && Instances.Count > 0; } }
  }
}

namespace Replay.Common.Contracts.Metadata.Sql
{
  using System.Collections.ObjectModel;
  using System.Runtime.Serialization;

  /// <summary>
  /// Each item is serialized as an "instanceSummary" element.
  /// </summary>
  [CollectionDataContract(Name = "instancesSummary", ItemName = "instanceSummary", Namespace = "http://ralridor.com/management/api/2010/05")]
  public class InstanceSummaryCollection : Collection<InstanceSummary>
  {
  }
}

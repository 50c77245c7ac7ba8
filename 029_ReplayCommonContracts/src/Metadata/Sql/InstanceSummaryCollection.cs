/*
 * Serializes a list of InstanceSummary objects under its own collection and item element names,
 * with no extra behavior.
 */
namespace Replay.Common.Contracts.Metadata.Sql
{
  using global::System.Collections.ObjectModel;
  using global::System.Runtime.Serialization;

  [CollectionDataContract(Name = "instancesSummary", ItemName = "instanceSummary", Namespace = "http://ralridor.com/management/api/2010/05")]
  public class InstanceSummaryCollection : Collection<InstanceSummary>
  {
  }
}

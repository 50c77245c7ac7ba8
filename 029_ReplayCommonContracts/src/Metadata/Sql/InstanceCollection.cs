/*
 * Serializes a list of Instance objects under its own collection and item element names.
 */
namespace Replay.Common.Contracts.Metadata.Sql
{
  using global::System.Collections.ObjectModel;
  using global::System.Runtime.Serialization;

  [CollectionDataContract(Name = "instances", ItemName = "instance", Namespace = "http://ralridor.com/management/api/2010/05")]
  public class InstanceCollection : Collection<Instance>
  {
  }
}

/*
 * Serializes a list of areas whose items can be any Area subclass that is known to the base type.
 */
namespace Replay.Common.Contracts.Metadata.Storage.Area
{
  using global::System.Collections.ObjectModel;
  using global::System.Runtime.Serialization;

  [CollectionDataContract(Name = "areas", ItemName = "area", Namespace = "http://ralridor.com/management/api/2010/05")]
  public class AreaCollection : Collection<Area>
  {
  }
}

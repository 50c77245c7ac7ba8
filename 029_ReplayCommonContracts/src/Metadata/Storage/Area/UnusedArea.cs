/*
 * Declares the area kind for an unused region, with no members beyond those of Area.
 */
namespace Replay.Common.Contracts.Metadata.Storage.Area
{
  using global::System.Runtime.Serialization;

  [DataContract(Name = "unusedArea", Namespace = "http://ralridor.com/management/api/2010/05")]
  public class UnusedArea : Area
  {
  }
}

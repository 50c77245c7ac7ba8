/*
 * Concrete mail store type that adds no members and inherits all its fields and its equality from
 * LegacyMailStoreBase.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Exchange
{
  [DataContract(Name = "legacyMailStore", Namespace = "http://recovery.example/management/api/2010/05")]
  public class LegacyMailStore : LegacyMailStoreBase
  {
  }
}

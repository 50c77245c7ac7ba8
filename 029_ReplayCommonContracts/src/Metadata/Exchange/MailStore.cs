/*
 * Concrete mail store type that adds no members; all its fields and its equality come from
 * MailStoreBase.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Exchange
{
  [DataContract(Name = "mailStore", Namespace = "http://recovery.example/management/api/2010/05")]
  public class MailStore : MailStoreBase
  {
  }
}

/*
 * Serializable list of mail stores, with a hash built from its items.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Exchange
{
  [CollectionDataContract(Name = "mailStores", Namespace = "http://recovery.example/management/api/2010/05")]
  public class MailStoreCollection : Collection<MailStore>
  {
    public override int GetHashCode()
    {
      // The XOR of the item hashes: the order of the stores doesn't matter, and an empty
      // collection yields 0.
      return this.Aggregate(0, (current, mailstore) => current ^ mailstore.GetHashCode());
    }
  }
}

/*
 * Serializable list of ExchangeVirtualServer items, written as an evsCollection element with no
 * added behavior.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Exchange
{
  [CollectionDataContract(Name = "evsCollection", Namespace = "http://recovery.example/management/api/2010/05")]
  public class ExchangeVirtualServerCollection : Collection<ExchangeVirtualServer>
  {
  }
}

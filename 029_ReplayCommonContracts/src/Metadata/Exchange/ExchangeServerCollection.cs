/*
 * Serializable list of ExchangeServer items, written as an exchangeServerCollection element with
 * no added behavior.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Exchange
{
  [CollectionDataContract(Name = "exchangeServerCollection", Namespace = "http://recovery.example/management/api/2010/05")]
  public class ExchangeServerCollection : Collection<ExchangeServer>
  {
  }
}

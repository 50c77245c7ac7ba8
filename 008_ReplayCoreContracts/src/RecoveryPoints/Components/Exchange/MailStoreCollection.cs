/*
 * Serializable list of the mail stores that ExchangeComponents exposes, with its own collection
 * contract name and namespace.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints.Components.Exchange
{
	/// <summary>
	/// Mail store collection.
	/// </summary>
	[CollectionDataContract(Name = "rpMailStores", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class MailStoreCollection : System.Collections.ObjectModel.Collection<MailStore>
	{
		public MailStoreCollection() { }
	}
}

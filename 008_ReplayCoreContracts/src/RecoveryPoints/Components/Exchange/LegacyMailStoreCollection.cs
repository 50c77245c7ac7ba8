/*
 * Serializable list of the legacy mail stores held by a legacy storage group, published under its
 * own collection contract name.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints.Components.Exchange
{
	/// <summary>
	/// Legacy mail store collection.
	/// </summary>
	[CollectionDataContract(Name = "rpLegacyMailStores", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class LegacyMailStoreCollection : System.Collections.ObjectModel.Collection<LegacyMailStore>
	{
		public LegacyMailStoreCollection() { }
	}
}

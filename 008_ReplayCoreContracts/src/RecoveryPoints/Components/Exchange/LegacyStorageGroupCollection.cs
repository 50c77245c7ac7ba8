/*
 * Serializable list of the legacy storage groups that ExchangeComponents exposes, published under
 * its own collection contract name and namespace.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints.Components.Exchange
{
	/// <summary>
	/// Legacy Storage Group collection.
	/// </summary>
	[CollectionDataContract(Name = "rpLegacyStorageGroups", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class LegacyStorageGroupCollection : System.Collections.ObjectModel.Collection<LegacyStorageGroup>
	{
		public LegacyStorageGroupCollection() { }
	}
}

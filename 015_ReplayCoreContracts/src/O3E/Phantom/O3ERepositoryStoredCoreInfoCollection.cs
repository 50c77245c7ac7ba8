/*
 * Serializable list of O3ERepositoryStoredCoreInfo items; each element is written under the
 * coreInfo item name.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom
{
	[CollectionDataContract(
		Name = "o3ERepositoryStoredCores",
		ItemName = "coreInfo",
		Namespace = "http://backupvendor.example/management/api/2010/05"
	)]
	public class O3ERepositoryStoredCoreInfoCollection : Collection<O3ERepositoryStoredCoreInfo>
	{
	}
}

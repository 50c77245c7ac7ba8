using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
	/// <summary>
	/// Collection of <see cref="RepositoryStorageUsageSummary"/> instances.
	/// </summary>	
	[CollectionDataContract(Name = "reposStorageUsages", Namespace = CoreServiceContractVersion.Namespace)]
	public class RepositoryStorageUsageSummaryCollection : Collection<RepositoryStorageUsageSummary>
	{
	}
}

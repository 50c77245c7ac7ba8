/*
 * Holds the repository usages that RepositoryExtendedSummaryInfo creates for its Usages,
 * serialized as repositories with repository items.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Repositories
{
	[CollectionDataContract(Name = "repositories", ItemName="repository", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class RepositoryUsageCollection : System.Collections.ObjectModel.Collection<RepositoryUsage>
	{
		public RepositoryUsageCollection()
		{
		}
	}
}

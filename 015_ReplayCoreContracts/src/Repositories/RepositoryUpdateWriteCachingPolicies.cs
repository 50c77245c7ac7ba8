/*
 * Wraps a collection of per-file write caching policy updates, serialized under the name
 * writeCachingPolicies.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Core.Contracts.DedupeVolumeManager;
using Replay.Core.Contracts.Repositories.Caching;

namespace Replay.Core.Contracts.Repositories
{
	[DataContract(Name = "reposUpdateWriteCachingPolicies", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class RepositoryUpdateWriteCachingPolicies
	{
		public RepositoryUpdateWriteCachingPolicies()
		{
			// The collection starts empty so callers can add items at once, but
			// DataContractSerializer does not run constructors, so a payload without this member
			// leaves it null.
			WriteCachingPolicies = new Collection<RepositoryUpdateWriteCachingPolicy>();
		}

		/// <summary>
		/// Gets or sets the list of WriteCachingPolicies.
		/// </summary>
		[DataMember(Name = "writeCachingPolicies")]
		public Collection<RepositoryUpdateWriteCachingPolicy> WriteCachingPolicies { get; set; }
	}
}

/*
 * Holds a collection of repository info items, serialized as a repositories element that contains
 * repository items.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Replay.Core.Contracts.Repositories
{
	[CollectionDataContract(Name = "repositories", ItemName = "repository", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class RepositoryInfoCollection : System.Collections.ObjectModel.Collection<RepositoryInfo>
	{
		public RepositoryInfoCollection()
		{
		}

		/// <summary>
		/// Collection&lt;T&gt; wraps the given list instead of copying it, so later changes through
		/// either one show in both.
		/// </summary>
		public RepositoryInfoCollection(IList<RepositoryInfo> source) : base(source)
		{
		}
	}
}

/*
 * Holds a collection of repository summaries, serialized as a repositorySummaries element that
 * contains repositorySummary items.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Replay.Core.Contracts.Repositories
{
	[CollectionDataContract(Name = "repositorySummaries", ItemName = "repositorySummary", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class RepositorySummaryInfoCollection : System.Collections.ObjectModel.Collection<RepositorySummaryInfo>
	{
		public RepositorySummaryInfoCollection()
		{
		}

		/// <summary>
		/// Collection&lt;T&gt; wraps the source list instead of copying it, so later changes
		/// through either one show in both.
		/// </summary>
		public RepositorySummaryInfoCollection(IList<RepositorySummaryInfo> source) : base(source)
		{
		}
	}
}

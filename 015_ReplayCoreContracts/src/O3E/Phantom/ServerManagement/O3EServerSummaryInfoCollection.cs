/*
 * Serializable collection of server summaries, each written as an o3eServerSummaryInfoItem
 * element.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom.ServerManagement
{
    [CollectionDataContract(
        Name = "o3eServers",
        ItemName = "o3eServerSummaryInfoItem",
        Namespace = "http://backupvendor.example/management/api/2010/05"
    )]
	public class O3EServerSummaryInfoCollection : Collection<O3EServerSummaryInfo>
	{
		public O3EServerSummaryInfoCollection()
		{
		}

		/// <summary>
		/// ToList copies items once, so the source can change afterwards without affecting this
		/// collection; null throws.
		/// </summary>
		public O3EServerSummaryInfoCollection(IEnumerable<O3EServerSummaryInfo> items) : base(items.ToList())
		{
		}
	}
}

/*
 * Serializable collection of repository info items.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom.ServerManagement
{
    [CollectionDataContract(
		Name = "o3eRepositoryInfos",
		ItemName = "o3eRepositoryInfoItem",
		Namespace = "http://backupvendor.example/management/api/2010/05")]
	
	public class O3ERepositoryInfoCollection : Collection<O3ERepositoryInfo>
	{
		public O3ERepositoryInfoCollection()
		{
		}

		/// <summary>
		/// ToList copies items into a new list before it is wrapped, so later changes to the source
		/// do not show here; null items throws ArgumentNullException.
		/// </summary>
		public O3ERepositoryInfoCollection(IEnumerable<O3ERepositoryInfo> items) : base(items.ToList())
		{
		}
	}
}

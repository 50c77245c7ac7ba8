/*
 * Serializable collection of storage group display entries.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom
{
	[CollectionDataContract(
		Name = "o3EStorageGroupDispalyInfoCollection",
		ItemName = "o3EStorageGroupDispalyInfo",
		Namespace = "http://backupvendor.example/management/api/2010/05"
	)]
	public class O3EStorageGroupDisplayInfoCollection : Collection<O3EStorageGroupDisplayInfo>
	{
		public O3EStorageGroupDisplayInfoCollection() { }
		/// <summary>
		/// Collection&lt;T&gt; wraps infos without copying it, so later changes to that list show
		/// through this collection; a null list throws.
		/// </summary>
		public O3EStorageGroupDisplayInfoCollection(IList<O3EStorageGroupDisplayInfo> infos) : base(infos) { }
	}
}

/*
 * Collection of found-file records that serializes as fileSearchMatchInfoCollection, with each
 * entry written as an item element.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionAlgorithms;

namespace Replay.Core.Contracts.FileSearch
{
	[CollectionDataContract(Name = "fileSearchMatchInfoCollection", ItemName = "item", Namespace = Constants.ServiceNamespace)]
	public class FoundFileInfoCollection : Collection<FoundFileInfo>
	{
		public FoundFileInfoCollection() { }

		public FoundFileInfoCollection(IEnumerable<FoundFileInfo> infos)
		{
			// Adds each element of infos in order, using the AddRange extension from
			// CollectionAlgorithms.
			this.AddRange(infos);
		}
	}
}

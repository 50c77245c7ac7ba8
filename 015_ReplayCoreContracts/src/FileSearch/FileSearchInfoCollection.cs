/*
 * Collection of file search status records that serializes as fileSearchStatusInfoCollection, with
 * each entry written as an item element.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionAlgorithms;

namespace Replay.Core.Contracts.FileSearch
{
	[CollectionDataContract(Name = "fileSearchStatusInfoCollection", ItemName = "item", Namespace = Constants.ServiceNamespace)]
	public class FileSearchInfoCollection : Collection<FileSearchInfo>
	{
		public FileSearchInfoCollection() { }

		public FileSearchInfoCollection(IEnumerable<FileSearchInfo> infos)
		{
			// Adds every element of infos in order, using the AddRange extension from
			// CollectionAlgorithms.
			this.AddRange(infos);
		}
	}
}

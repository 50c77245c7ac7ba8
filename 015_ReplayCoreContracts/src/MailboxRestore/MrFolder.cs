/*
 * Models a folder tree inside a mailbox. Each MrFolder holds a name, an id, a type and message
 * counts, and it holds its children in Subfolders, which is an MrFolderCollection, so the tree
 * nests to any depth.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.MailboxRestore
{
	[CollectionDataContract(Name = "mrFolders", ItemName = "mrFolder", Namespace = DataContractNamespace.ApiDataContracts)]
	public class MrFolderCollection : System.Collections.ObjectModel.Collection<MrFolder>
	{
	}

	[DataContract(Name = "mrFolder", Namespace = DataContractNamespace.ApiDataContracts)]
	public class MrFolder
	{
		[DataMember(Name = "displayName", Order = 1)]
		public string DisplayName { get; set; }

		[DataMember(Name = "folderId", Order = 2)]
		public string FolderId { get; set; }

		/// <summary>
		/// Recursive link to the children. It may be null or empty at a leaf, and nothing here
		/// creates it.
		/// </summary>
		[DataMember(Name = "subfolders", Order = 3)]
		public MrFolderCollection Subfolders { get; set; }

		[DataMember(Name = "folderType", Order = 4)]
		public MrFolderType FolderType { get; set; }

		/// <summary>
		/// A plain int, so a value is always present.
		/// </summary>
		[DataMember(Name = "estimatedMessageCount", Order = 5)]
		public int EstimatedMessageCount { get; set; }

		/// <summary>
		/// Nullable, so it can be missing while the estimate is still set.
		/// </summary>
		[DataMember(Name = "folderCount", Order = 6)]
		public int? MessageCount { get; set; }
	}
}

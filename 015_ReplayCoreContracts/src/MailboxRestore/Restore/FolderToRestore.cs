/*
 * Restore selection for one folder: whether to restore its content, whether to restore only part
 * of it, and lists of item strings to include and exclude.
 */
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Replay.Core.Contracts.MailboxRestore.Restore
{
	[DataContract(Name = "folderToRestore", Namespace = Constant.ApiNamespace)]
	public class FolderToRestore
	{
		[DataMember(Name = "folderId", Order = 1)]
		public string FolderId { get; set; }

		[DataMember(Name = "restoreContent", Order = 2)]
		public bool RestoreContent { get; set; }

		[DataMember(Name = "restorePartially", Order = 3)]
		public bool RestorePartially { get; set; }

		/// <summary>
		/// Both lists start null rather than empty, so readers must handle a missing list.
		/// </summary>
		[DataMember(Name = "includedFolderItems", Order = 4)]
		public Collection<string> IncludedFolderItems { get; set; }

		[DataMember(Name = "excludedFolderItems", Order = 5)]
		public Collection<string> ExcludedFolderItems { get; set; }
	}
}

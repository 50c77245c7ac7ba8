/*
 * Search input: the folder item groups, a query string, an optional mailbox number and a folder
 * id. MailboxNumber is nullable and FolderId may be null, so both can be left unset.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.MailboxRestore.Search
{
	[DataContract(Name = "mrSearchParameters", Namespace = Constant.ApiNamespace)]
	public class MrSearchParameters
	{
		[DataMember(Name = "folderItemGroups", Order = 1)]
		public MrFolderItemGroups FolderItemGroups { get; set; }

		[DataMember(Name = "searchQuery", Order = 2)]
		public string SearchQuery { get; set; }

		[DataMember(Name = "mailboxNumber", Order = 3)]
		public long? MailboxNumber { get; set; }

		[DataMember(Name = "folderId", Order = 4)]
		public string FolderId { get; set; }
	}
}

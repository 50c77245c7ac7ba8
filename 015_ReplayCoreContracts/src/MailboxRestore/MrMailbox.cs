/*
 * Describes a mailbox inside a database: display name, number, estimated folder and message
 * counts, and an optional exact folder count. MrMailboxCollection lists them for the API.
 */
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.MailboxRestore
{
	[CollectionDataContract(Name = "mrMailboxes", ItemName = "mrMailbox", Namespace = DataContractNamespace.ApiDataContracts)]
	public class MrMailboxCollection : System.Collections.ObjectModel.Collection<MrMailbox>
	{
	}

	[DebuggerDisplay("{DisplayName}")]
	[DataContract(Name = "mrMailbox", Namespace = DataContractNamespace.ApiDataContracts)]
	public class MrMailbox
	{
		[DataMember(Name = "displayName", Order = 1)]
		public string DisplayName { get; set; }

		/// <summary>
		/// The long number that GetFoldersRequest, MrFolderItemFilter and MrFoundItem use to refer
		/// to this mailbox.
		/// </summary>
		[DataMember(Name = "mailboxNumber", Order = 2)]
		public long MailboxNumber { get; set; }

		[DataMember(Name = "estimatedFolderCount", Order = 3)]
		public int EstimatedFolderCount { get; set; }

		[DataMember(Name = "estimatedMessageCount", Order = 4)]
		public int EstimatedMessageCount { get; set; }

		/// <summary>
		/// Nullable, so it can be missing while EstimatedFolderCount is always set.
		/// </summary>
		[DataMember(Name = "folderCount", Order = 5)]
		public int? FolderCount { get; set; }
	}
}

/*
 * Wraps a found MrFolderItem with where it was found: mailbox name and number, the MrFolder, and a
 * full location string.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.MailboxRestore.Search
{
	[DataContract(Name = "mrFoundItem", Namespace = DataContractNamespace.ApiDataContracts)]
	public class MrFoundItem
	{
		[DataMember(Name = "item", Order = 1)]
		public MrFolderItem Item { get; set; }

		[DataMember(Name = "mailboxName", Order = 2)]
		public string MailboxName { get; set; }

		[DataMember(Name = "mailboxNumber", Order = 3)]
		public long MailboxNumber { get; set; }

		/// <summary>
		/// The whole MrFolder contract, which can include its Subfolders tree.
		/// </summary>
		[DataMember(Name = "folder", Order = 4)]
		public MrFolder Folder { get; set; }

		/// <summary>
		/// Location held as one preformatted string beside the structured fields.
		/// </summary>
		[DataMember(Name = "fullLocation", Order = 5)]
		public string FullLocation { get; set; }
	}
}

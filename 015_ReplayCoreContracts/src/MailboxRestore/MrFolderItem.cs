/*
 * Describes one message shown in a folder listing: id, icon kind, subject, sender, recipients and
 * UTC receive time. MrFolderItemCollection is the list form that GetFolderItemsResponse returns
 * and that MrFoundItem wraps.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.MailboxRestore
{
	/// <summary>
	/// Pads the subject to 15 characters and cuts it there. For example, "Hi" shows as "Hi"
	/// followed by 13 spaces and "…", and a 40-character subject shows its first 15 characters and
	/// then "…".
	/// </summary>
	[DebuggerDisplay("Icon={IconType}, Subject={Subject.PadRight(15).Substring(0, 15) + \"…\"}, From={From}")]
	[DataContract(Name = "mrFolderItem", Namespace = DataContractNamespace.ApiDataContracts)]
	public class MrFolderItem
	{
		/// <summary>
		/// A string id. This is the kind of value that MrFolderItemFilter lists in IncludedItems
		/// and ExcludedItems.
		/// </summary>
		[DataMember(Name = "id", Order = 1)]
		public string Id { get; set; }

		[DataMember(Name = "iconType", Order = 2)]
		public MrFolderItemIconType IconType { get; set; }

		[DataMember(Name = "subject", Order = 3)]
		public string Subject { get; set; }

		[DataMember(Name = "from", Order = 4)]
		public string From { get; set; }

		[DataMember(Name = "to", Order = 5)]
		public string To { get; set; }

		/// <summary>
		/// Expected to be in UTC, as the name and the filter bounds suggest. Nothing here converts
		/// the value.
		/// </summary>
		[DataMember(Name = "utcReceivedDate", Order = 6)]
		public DateTime UtcReceivedDate { get; set; }
	}

	[CollectionDataContract(Name = "mrFolderItems", ItemName = "mrFolderItem", Namespace = DataContractNamespace.ApiDataContracts)]
	public class MrFolderItemCollection : System.Collections.ObjectModel.Collection<MrFolderItem>
	{
	}
}

/*
 * Response contract for a folder-item query, with a total count under "total" and the returned
 * MrFolderItem list.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.MailboxRestore
{
	[DataContract(Name = "getFolderItemsResponse", Namespace = DataContractNamespace.ApiDataContracts)]
	public class GetFolderItemsResponse
	{
		/// <summary>
		/// An unsigned 64-bit count that is serialized separately from the list.
		/// </summary>
		[DataMember(Name = "total", Order = 1)]
		public ulong TotalMatchingFolderItems { get; set; }

		[DataMember(Name = "folderItems", Order = 2)]
		public MrFolderItemCollection FolderItems { get; set; }
	}
}

/*
 * Search response that mirrors GetFolderItemsResponse: a "total" count plus the list of
 * MrFoundItem hits.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.MailboxRestore.Search
{
	[DataContract(Name = "getSearchResultsResponse", Namespace = DataContractNamespace.ApiDataContracts)]
	public class GetSearchResultsResponse
	{
		/// <summary>
		/// Unsigned 64-bit total, kept apart from the list.
		/// </summary>
		[DataMember(Name = "total", Order = 1)]
		public ulong TotalMatchingFoundItems { get; set; }

		[DataMember(Name = "foundItems", Order = 2)]
		public MrFoundItemCollection FoundItems { get; set; }
	}
}

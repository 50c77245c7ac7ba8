/*
 * Progress report for a search: a done flag, error text, and total and processed item counts.
 * Unlike the restore status, it has no restored count and no Clone.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.MailboxRestore.Search
{
	[DataContract(Name = "mrSearchStatus", Namespace = Constant.ApiNamespace)]
	public class MrSearchStatus
	{
		[DataMember(Name = "isDone", Order = 1)]
		public bool IsDone { get; set; }

		[DataMember(Name = "errorMessage", Order = 2)]
		public string ErrorMessage { get; set; }

		[DataMember(Name = "totalItemsCount", Order = 3)]
		public int TotalItemsCount { get; set; }

		[DataMember(Name = "processedItemsCount", Order = 4)]
		public int ProcessedItemsCount { get; set; }
	}
}

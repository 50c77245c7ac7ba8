/*
 * Filter, sort and selection settings for the results of one search job, identified by
 * SearchJobId. It holds text parameters for mailbox, folder, location, subject, from and to, an
 * optional UTC received-date range, a sort property name with a direction flag, and lists of
 * included and excluded items. Order 1 to 13 fixes their serialized sequence.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.MailboxRestore.Search
{
	[DataContract(Name = "mrSearchResultsFilter", Namespace = Constant.ApiNamespace)]
	public class MrSearchResultsFilter
	{
		[DataMember(Name = "searchJobId", Order = 1)]
		public Guid SearchJobId { get; set; }

		[DataMember(Name = "mailboxNameSearchParameter", Order = 2)]
		public string MailboxNameSearchParameter { get; set; }

		[DataMember(Name = "folderNameSearchParameter", Order = 3)]
		public string FolderNameSearchParameter { get; set; }

		[DataMember(Name = "fullLocationSearchParameter", Order = 4)]
		public string FullLocationSearchParameter { get; set; }

		[DataMember(Name = "subjectSearchParameter", Order = 5)]
		public string SubjectSearchParameter { get; set; }

		[DataMember(Name = "fromSearchParameter", Order = 6)]
		public string FromSearchParameter { get; set; }

		[DataMember(Name = "toSearchParameter", Order = 7)]
		public string ToSearchParameter { get; set; }

		/// <summary>
		/// Both bounds are nullable, so either end of the range can be left open.
		/// </summary>
		[DataMember(Name = "utcReceivedFrom", Order = 8)]
		public DateTime? UtcReceivedFrom { get; set; }

		[DataMember(Name = "utcReceivedTo", Order = 9)]
		public DateTime? UtcReceivedTo { get; set; }

		[DataMember(Name = "sortByPropertyName", Order = 10)]
		public string SortByPropertyName { get; set; }

		[DataMember(Name = "sortDescending", Order = 11)]
		public bool SortDescending { get; set; }

		[DataMember(Name = "includedItems", Order = 12)]
		public Collection<string> IncludedItems { get; set; }

		[DataMember(Name = "excludedItems", Order = 13)]
		public Collection<string> ExcludedItems { get; set; }
	}
}

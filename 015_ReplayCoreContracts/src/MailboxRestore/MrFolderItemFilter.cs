/*
 * Query contract for folder items. It picks a database, a mailbox and a folder, then narrows the
 * result with subject, sender and recipient text, a UTC receive-date range, a sort choice,
 * explicit included and excluded item ids, and a session id. Explicit Order values fix the element
 * sequence from 1 to 13.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Core.Contracts.MailboxRestore
{
	[DataContract(Name = "mrFolderItemFilter", Namespace = DataContractNamespace.ApiDataContracts)]
	public class MrFolderItemFilter
	{
		/// <summary>
		/// These three fields address the same target as GetFoldersRequest, with FolderId added.
		/// </summary>
		[DataMember(Name = "databaseId", Order = 1)]
		public Guid DatabaseId { get; set; }

		[DataMember(Name = "mailboxNumber", Order = 2)]
		public long MailboxNumber { get; set; }

		[DataMember(Name = "folderId", Order = 3)]
		public string FolderId { get; set; }

		[DataMember(Name = "subjectSearchParameter", Order = 4)]
		public string SubjectSearchParameter { get; set; }

		[DataMember(Name = "fromSearchParameter", Order = 5)]
		public string FromSearchParameter { get; set; }

		[DataMember(Name = "toSearchParameter", Order = 6)]
		public string ToSearchParameter { get; set; }

		/// <summary>
		/// Nullable, so either end of the date range can be left open.
		/// </summary>
		[DataMember(Name = "utcReceivedFrom", Order = 7)]
		public DateTime? UtcReceivedFrom { get; set; }

		[DataMember(Name = "utcReceivedTo", Order = 8)]
		public DateTime? UtcReceivedTo { get; set; }

		/// <summary>
		/// A property name given as free text. This type does not check it against MrFolderItem.
		/// </summary>
		[DataMember(Name = "sortByPropertyName", Order = 9)]
		public string SortByPropertyName { get; set; }

		[DataMember(Name = "sortDescending", Order = 10)]
		public bool SortDescending { get; set; }

		/// <summary>
		/// Holds ids of the same kind as MrFolderItem.Id. Both lists may be null.
		/// </summary>
		[DataMember(Name = "includedItems", Order = 11)]
		public System.Collections.ObjectModel.Collection<string> IncludedItems { get; set; }

		[DataMember(Name = "excludedItems", Order = 12)]
		public System.Collections.ObjectModel.Collection<string> ExcludedItems { get; set; }

		/// <summary>
		/// Free-form session token carried with the query. It is not interpreted here.
		/// </summary>
		[DataMember(Name = "sessionId", Order = 13)]
		public string SessionId { get; set; }
	}
}

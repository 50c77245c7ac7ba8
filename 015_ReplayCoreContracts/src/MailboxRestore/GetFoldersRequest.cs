/*
 * Request contract that names one mailbox inside one mounted database, so its folders can be
 * listed.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Core.Contracts.MailboxRestore
{
	[DataContract(Name = "getFoldersRequest", Namespace = DataContractNamespace.ApiDataContracts)]
	public class GetFoldersRequest
	{
		/// <summary>
		/// Matches MrDatabase.Id.
		/// </summary>
		[DataMember(Name = "databaseId", Order = 1)]
		public System.Guid DatabaseId { get; set; }

		/// <summary>
		/// Matches MrMailbox.MailboxNumber.
		/// </summary>
		[DataMember(Name = "mailboxNumber", Order = 2)]
		public long MailboxNumber { get; set; }
	}
}

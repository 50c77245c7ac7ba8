/*
 * One restore target: a database identified by Guid, an optional mailbox number and the folder
 * selections within it. MailboxNumber is nullable, so it can be left unset.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.MailboxRestore.Restore
{
	[DataContract(Name = "objectToRestore", Namespace = Constant.ApiNamespace)]
	public class ObjectToRestore
	{
		[DataMember(Name = "databaseId", Order = 1)]
		public Guid DatabaseId { get; set; }

		[DataMember(Name = "mailboxNumber", Order = 2)]
		public long? MailboxNumber { get; set; }

		[DataMember(Name = "folders", Order = 3)]
		public FolderToRestoreCollection Folders { get; set; }
	}
}

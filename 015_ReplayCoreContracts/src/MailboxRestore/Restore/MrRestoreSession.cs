/*
 * Restore session, identified by a Guid and carrying a display name, plus a list type that
 * serializes sessions as mrRestoreSessions with one mrRestoreSession element each.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Replay.Core.Contracts.MailboxRestore.Restore
{
	[DataContract(Name = "mrRestoreSession", Namespace = Constant.ApiNamespace)]
	public class MrRestoreSession
	{
		[DataMember(Name = "id", Order = 1)]
		public Guid Id { get; set; }

		[DataMember(Name = "displayName", Order = 2)]
		public string DisplayName { get; set; }
	}

	[CollectionDataContract(Name = "mrRestoreSessions", ItemName = "mrRestoreSession", Namespace = Constant.ApiNamespace)]
	public class MrRestoreSessionCollection : Collection<MrRestoreSession>
	{
	}
}

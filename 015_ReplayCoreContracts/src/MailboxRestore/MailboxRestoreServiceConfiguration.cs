/*
 * Configuration for the mailbox restore service: timeouts for loading, closing and disposing the
 * restore host, and a cap on selected folder items. The constructor fills in the defaults, which
 * callers may then override through the setters.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.MailboxRestore
{
	/// <summary>
	/// Mailbox Restore Service Configuration
	/// </summary>
	[Serializable]
	[DataContract(Name = "mailboxRestoreServiceConfig", Namespace = DataContractNamespace.ApiDataContracts)]
	public class MailboxRestoreServiceConfiguration
	{
		/// <summary>
		/// Default for MaxSelectedFolderItems, applied in the constructor.
		/// </summary>
		private const int DefaultMaxSelectedFolderItems = 300;
		
		/// <summary>
		/// The TimeSpan arguments are hours, minutes and seconds. The defaults are therefore 2
		/// minutes for loading, 1 minute for closing and 15 seconds for disposing.
		/// </summary>
		public MailboxRestoreServiceConfiguration()
		{
			MailboxRestoreHostLoadingTimeout = new TimeSpan(0, 2, 0);
			MailboxRestoreHostCloseTimeout = new TimeSpan(0, 1, 0);
			MailboxRestoreHostDisposeTimeout = new TimeSpan(0, 0, 15);
			MaxSelectedFolderItems = DefaultMaxSelectedFolderItems;
		}
		
		/// <summary>
		/// These members have no Order, so their serialized order does not follow the order in the
		/// source.
		/// </summary>
		[DataMember(Name = "mailboxRestoreHostLoadingTimeout")]
		public TimeSpan MailboxRestoreHostLoadingTimeout { get; set; }

		[DataMember(Name = "mailboxRestoreHostCloseTimeout")]
		public TimeSpan MailboxRestoreHostCloseTimeout { get; set; }

		[DataMember(Name = "mailboxRestoreHostDisposeTimeout")]
		public TimeSpan MailboxRestoreHostDisposeTimeout { get; set; }


		/// <summary>
		/// Starts at 300 for a new instance. Nothing in the type checks the range.
		/// </summary>
		[DataMember(Name = "maxSelectedFolderItems")]
		public int MaxSelectedFolderItems { get; set; }
	}
}

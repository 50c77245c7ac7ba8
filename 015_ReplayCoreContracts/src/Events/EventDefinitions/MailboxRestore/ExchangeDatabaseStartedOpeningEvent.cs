/*
 * Declares the informational, default-enabled event raised when opening an Exchange database
 * begins, sharing DatabaseEventDetailsInfo with the opened event and reporting its own Windows
 * event log id.
 */
using Replay.Core.Contracts;
using Replay.Core.Contracts.MailboxRestore;
using Replay.Core.Contracts.Settings;

namespace Replay.Core.Contracts.Events.EventDefinitions.MailboxRestore
{
	[Event(Level = EventLevel.Information, Scope = EventScope.None, EnabledByDefault = true)]
	public class ExchangeDatabaseStartedOpeningEvent : EventBase<DatabaseEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.ExchangeDatabaseStartedOpeningEvent; }
		}
	}
}

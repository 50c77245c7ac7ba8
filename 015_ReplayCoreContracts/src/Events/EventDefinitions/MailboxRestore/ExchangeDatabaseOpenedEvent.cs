/*
 * Declares the informational, default-enabled event for an Exchange database that has been opened,
 * carrying DatabaseEventDetailsInfo.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.MailboxRestore
{
	[Event(Level = EventLevel.Information, Scope = EventScope.None, EnabledByDefault = true)]
	public class ExchangeDatabaseOpenedEvent : EventBase<DatabaseEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.ExchangeDatabaseOpenedEvent; }
		}
	}
}

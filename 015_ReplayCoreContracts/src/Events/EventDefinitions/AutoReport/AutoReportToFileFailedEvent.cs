/*
 * Declares the Error-level, default-enabled event for a failed saving of an auto report to file,
 * with AutoReportEventDetailsInfo details and its own id.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.AutoReport
{
	[Event(Level = EventLevel.Error, Scope = EventScope.None, EnabledByDefault = true)]
	public class AutoReportToFileFailedEvent : EventBase<AutoReportEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.AutoReportToFileFailedEvent; }
		}
	}
}

/*
 * Declares the auto-report-added event: informational, on by default, with
 * AutoReportEventDetailsInfo details and its own Windows event log id.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.AutoReport
{
	[Event(Level = EventLevel.Information, Scope = EventScope.None, EnabledByDefault = true)]
	public class AutoReportAddedEvent : EventBase<AutoReportEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.AutoReportAddedEvent; }
		}
	}
}

/*
 * Declares the Error-level, default-enabled event for a failed auto report generation, with
 * AutoReportEventDetailsInfo details and its own Windows event log id.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.AutoReport
{
	[Event(Level = EventLevel.Error, Scope = EventScope.None, EnabledByDefault = true)]
	public class AutoReportGenerationFailedEvent : EventBase<AutoReportEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.AutoReportGenerationFailedEvent; }
		}
	}
}

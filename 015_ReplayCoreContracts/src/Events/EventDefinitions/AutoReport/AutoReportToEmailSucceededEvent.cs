/*
 * Declares the informational, default-enabled event for an auto report emailed successfully, with
 * AutoReportEventDetailsInfo details and its own event log id.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.AutoReport
{
	[Event(Level = EventLevel.Information, Scope = EventScope.None, EnabledByDefault = true)]
	public class AutoReportToEmailSucceededEvent : EventBase<AutoReportEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.AutoReportToEmailSucceededEvent; }
		}
	}
}

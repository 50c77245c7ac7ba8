/*
 * Declares the informational, default-enabled event for an auto report saved to file successfully,
 * with AutoReportEventDetailsInfo details and its own id.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.AutoReport
{
	[Event(Level = EventLevel.Information, Scope = EventScope.None, EnabledByDefault = true)]
	public class AutoReportToFileSucceededEvent : EventBase<AutoReportEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.AutoReportToFileSucceededEvent; }
		}
	}
}

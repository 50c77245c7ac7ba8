namespace Replay.Core.Contracts.Events.EventDefinitions.LogTruncation
{
    /// <summary>
    /// Occurs when log truncation has been canceled
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Agent, EnabledByDefault = true)]
    public class AgentLogTruncationCanceledEvent : EventBase<AgentLogTruncationDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // This is a Warning and enabled by default. It carries the base truncation details,
            // which have no Reason.
            get { return WindowsEventLogId.AgentLogTruncationCanceledEvent; }
        }
    }
}

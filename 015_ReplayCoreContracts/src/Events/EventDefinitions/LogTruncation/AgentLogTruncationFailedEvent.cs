namespace Replay.Core.Contracts.Events.EventDefinitions.LogTruncation
{
    /// <summary>
    /// Occurs when any error occurred during log truncation
    /// </summary>
    [Event(EventLevel.Error, EventScope.Agent, EnabledByDefault = true)]
    public class AgentLogTruncationFailedEvent : EventBase<AgentLogTruncationDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // This is an Error-level, agent-scoped event that carries the shared truncation
            // details, including WarningMessage.
            get { return WindowsEventLogId.AgentLogTruncationFailedEvent; }
        }
    }
}

namespace Replay.Core.Contracts.Events.EventDefinitions.Licensing
{
    /// <summary>
    /// Occurs when transfer is blocked due to repos could not be expanded because max usable space in a repo was already reached
    /// </summary>
    [Event(EventLevel.Error, EventScope.Agent, EnabledByDefault = true)]
    public class TransferBlockedDueToMaxRepositoryCapacityReachedEvent : EventBase<BlockedTransferEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // This is raised at Error level because the repository cannot be expanded any further,
            // unlike the capacity limit warning.
            get { return WindowsEventLogId.TransferBlockedDueToMaxRepositoryCapacityReachedEvent; }
        }
    }
}

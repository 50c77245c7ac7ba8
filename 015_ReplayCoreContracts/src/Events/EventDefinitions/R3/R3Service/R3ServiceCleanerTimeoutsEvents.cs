/*
 * Declares four Warning-level, default-enabled events about repository service cleaning and
 * maintenance that share the R3ServiceEventDetailsInfo payload, each reporting its own Windows
 * event log id so the entries stay distinct in the event log.
 */
using Replay.Core.Contracts.Settings;
using Replay.Core.Contracts.Events.EventDefinitions;
using Replay.Core.Contracts.Events;


namespace Replay.Core.Contracts.Events.EventDefinitions.R3.R3Service
{
    /// <summary>
    /// Raised at repository scope, like the maintenance and cleaner-skipped events below.
    /// </summary>
    [Event(Level = EventLevel.Warning, Scope = EventScope.Repository, EnabledByDefault = true)]
    public class R3ServiceIncreaseCleanerTimeoutsEvent : EventBase<R3ServiceEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.R3ServiceIncreaseCleanerTimeoutsEvent; }
        }
    }

    [Event(Level = EventLevel.Warning, Scope = EventScope.Repository, EnabledByDefault = true)]
    public class R3ServiceMaintenanceEvent : EventBase<R3ServiceEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.R3ServiceMaintenanceEvent; }
        }
    }
    
    [Event(Level = EventLevel.Warning, Scope = EventScope.Repository, EnabledByDefault = true)]
    public class R3ServiceCleanerSkippedEvent : EventBase<R3ServiceEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.R3ServiceCleanerSkippedEvent; }
        }
    }
    
    /// <summary>
    /// Unlike the other three events here, this one is management-scoped rather than
    /// repository-scoped, so moving it changes the scope it is reported under.
    /// </summary>
    [Event(Level = EventLevel.Warning, Scope = EventScope.Management, EnabledByDefault = true)]
    public class CleanerJobIsAlreadyRunningEvent : EventBase<R3ServiceEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.CleanerJobIsAlreadyRunningEvent; }
        }
    }
}

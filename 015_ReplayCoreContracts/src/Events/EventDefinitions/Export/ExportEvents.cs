/*
 * Declares the export event types: job-scoped events for the export lifecycle and for agent export
 * configuration changes, plus two core-scoped virtual standby target events. Each class returns
 * its matching WindowsEventLogId constant from WindowsEventId and takes its severity and default
 * enablement from the Event attribute. The failure events carry ExportEventErrorDetailsInfo, so
 * the error message and server error travel with them. The virtual standby events use
 * VirtualStandbyTargetDetailsInfo, and the rest use ExportEventDetailsInfo.
 */
using Replay.Core.Contracts.Export;

namespace Replay.Core.Contracts.Events.EventDefinitions.Export
{
  /// <summary>
  /// Queued and finished are the two export events declared with EnabledByDefault false.
  /// </summary>
  [Event(EventLevel.Informational, EventScope.Job, EnabledByDefault = false)]
  public class ExportQueuedEvent : EventBase<ExportEventDetailsInfo> {

    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.ExportQueuedEvent; }
    }
  }

  /// <summary>
  /// Cannot-start is a Warning carrying plain export details, whereas failures to run, enqueue or
  /// cancel use the error details type.
  /// </summary>
  [Event(EventLevel.Warning, EventScope.Job, EnabledByDefault = true)]
  public class ExportCannotStartEvent : EventBase<ExportEventDetailsInfo> {

    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.ExportCannotStartEvent; }
    }
  }

  [Event(EventLevel.Informational, EventScope.Job, EnabledByDefault = true)]
  public class ExportStartedEvent : EventBase<ExportEventDetailsInfo> {

    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.ExportStartedEvent; }
    }
  }

  [Event(EventLevel.Informational, EventScope.Job, EnabledByDefault = false)]
  public class ExportFinishedEvent : EventBase<ExportEventDetailsInfo> {

    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.ExportFinishedEvent; }
    }
  }

  /// <summary>
  /// ExportFailedEvent and ExportEnqueueFailedEvent are Error level, while
  /// ExportCancellingFailedEvent below is only a Warning, although it uses the same error details
  /// type.
  /// </summary>
  [Event(EventLevel.Error, EventScope.Job, EnabledByDefault = true)]
  public class ExportFailedEvent : EventBase<ExportEventErrorDetailsInfo> {

    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.ExportFailedEvent; }
    }
  }

  /// <summary>
  /// Cancellation is a Warning with plain details; a failed cancellation attempt is the separate
  /// ExportCancellingFailedEvent.
  /// </summary>
  [Event(EventLevel.Warning, EventScope.Job, EnabledByDefault = true)]
  public class ExportCanceledEvent : EventBase<ExportEventDetailsInfo> {

    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.ExportCanceledEvent; }
    }
  }

  [Event(EventLevel.Error, EventScope.Job, EnabledByDefault = true)]
  public class ExportEnqueueFailedEvent : EventBase<ExportEventErrorDetailsInfo> {

    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.ExportEnqueueFailedEvent; }
    }

  }

  [Event(EventLevel.Warning, EventScope.Job, EnabledByDefault = true)]
  public class ExportCancellingFailedEvent : EventBase<ExportEventErrorDetailsInfo>
  {
    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.ExportCancellingFailedEvent; }
    }
  }

    /// <summary>
    /// The four agent export configuration events share plain export details; only the limited
    /// variant is a Warning.
    /// </summary>
    [Event(EventLevel.Informational, EventScope.Job, EnabledByDefault = true)]
    public class AgentExportConfigurationDeletedEvent : EventBase<ExportEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentExportConfigurationDeletedEvent; }
        }
    }

    [Event(EventLevel.Informational, EventScope.Job, EnabledByDefault = true)]
    public class AgentExportConfigurationChangedEvent : EventBase<ExportEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentExportConfigurationChangedEvent; }
        }
    }

    [Event(EventLevel.Warning, EventScope.Job, EnabledByDefault = true)]
    public class AgentExportConfigurationLimitedEvent : EventBase<ExportEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentExportConfigurationLimitedEvent; }
        }
    }

    [Event(EventLevel.Informational, EventScope.Job, EnabledByDefault = true)]
    public class AgentExportConfigurationSetEvent : EventBase<ExportEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentExportConfigurationSetEvent; }
        }
    }

    /// <summary>
    /// Unlike the rest of this file, the virtual standby events are scoped to the core rather than
    /// to a job.
    /// </summary>
    [Event( EventLevel.Informational, EventScope.Core, EnabledByDefault = true )]
    public class VirtualStandbyTargetStatusChangeRequestedEvent : EventBase<VirtualStandbyTargetDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.VirtualStandbyTargetStatusChangeRequestedEvent; }
        }
    }

    [Event( EventLevel.Informational, EventScope.Core, EnabledByDefault = true )]
    public class VirtualStandbyTargetNetworkAdapterCreatedEvent : EventBase<VirtualStandbyTargetDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.VirtualStandbyTargetNetworkAdapterCreatedEvent; }
        }
    }

}

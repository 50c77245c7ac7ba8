/*
 * Declares the core backup and restore event types, all carrying ArchiveEventDetailsInfo and
 * scoped to the core. Each class ties itself to a background job lifecycle event (started,
 * completed, failed or canceled) through ParentEventType, and returns its matching
 * WindowsEventLogId constant from WindowsEventId. The attribute sets the severity: failure is
 * Error, cancellation is Warning and the rest are Informational.
 */
using Replay.Core.Contracts.Backup;
using Replay.Core.Contracts.Backup.Locations;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Archive
{  
  [Event(EventLevel.Informational, EventScope.Core, ParentEventType = typeof(BackgroundJobStartedEvent), EnabledByDefault = true)]
  public class CoreBackupStartedEvent : EventBase<ArchiveEventDetailsInfo>
  {
    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.CoreBackupStartedEvent; }
    }
  }

  /// <summary>
  /// Unlike the started, failed and canceled events here, this finished event and
  /// CoreRestoreFinishedEvent are declared with EnabledByDefault false.
  /// </summary>
  [Event(EventLevel.Informational, EventScope.Core, ParentEventType = typeof(BackgroundJobCompletedEvent), EnabledByDefault = false)]
  public class CoreBackupFinishedEvent : EventBase<ArchiveEventDetailsInfo>
  {
    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.CoreBackupFinishedEvent; }
    }
  }

  [Event(EventLevel.Error, EventScope.Core, ParentEventType = typeof(BackgroundJobFailedEvent), EnabledByDefault = true)]
  public class CoreBackupFailedEvent : EventBase<ArchiveEventDetailsInfo>
  {
    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.CoreBackupFailedEvent; }
    }
  }

  [Event(EventLevel.Warning, EventScope.Core, ParentEventType = typeof(BackgroundJobCanceledEvent), EnabledByDefault = true)]
  public class CoreBackupCanceledEvent : EventBase<ArchiveEventDetailsInfo>
  {
    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.CoreBackupCanceledEvent; }
    }
  }

  /// <summary>
  /// Restore reuses the parent events and the details type that backup uses; only the
  /// WindowsEventLogId constants differ.
  /// </summary>
  [Event(EventLevel.Informational, EventScope.Core, ParentEventType = typeof(BackgroundJobStartedEvent), EnabledByDefault = true )]
  public class CoreRestoreStartedEvent : EventBase<ArchiveEventDetailsInfo>
  {
    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.CoreRestoreStartedEvent; }
    }
  }

  [Event(EventLevel.Informational, EventScope.Core, ParentEventType = typeof(BackgroundJobCompletedEvent), EnabledByDefault = false)]
  public class CoreRestoreFinishedEvent : EventBase<ArchiveEventDetailsInfo>
  {
    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.CoreRestoreFinishedEvent; }
    }
  }
}


/*
 * Declares the event types the core service raises about its own lifecycle, configuration restore
 * and backup, settings and configuration changes, and culture changes. All are scoped to the core
 * and have no parent event, and each returns its own WindowsEventLogId constant from
 * WindowsEventId. Most carry plain EventDetailsInfo. The progress, per-service restore failure,
 * configuration set, localization and configuration backup events carry the dedicated detail types
 * declared in this namespace. Severity, default enablement and persistence come from the Event
 * attribute on each class.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.CoreService
{
  [Event(EventLevel.Informational, EventScope.Core, EnabledByDefault = true)]
  public class CoreServiceStartedEvent : EventBase<EventDetailsInfo>
  {
    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.CoreServiceStartedEvent; }
    }
  }

  [Event(EventLevel.Informational, EventScope.Core, EnabledByDefault = true)]
  public class CoreServiceStoppingNormallyEvent : EventBase<EventDetailsInfo>
  {
    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.CoreServiceStoppingNormallyEvent; }
    }
  }

  /// <summary>
  /// Stopping with an error is Error severity, whereas the unexpected termination below is only a
  /// Warning.
  /// </summary>
  [Event(EventLevel.Error, EventScope.Core, EnabledByDefault = true)]
  public class CoreServiceStoppingWithErrorEvent : EventBase<EventDetailsInfo>
  {
    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.CoreServiceStoppingWithErrorEvent; }
    }
  }

  [Event(EventLevel.Warning, EventScope.Core, EnabledByDefault = true)]
  public class CoreServiceTerminatedUnexpectedlyEvent : EventBase<EventDetailsInfo>
  {
    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.CoreServiceTerminatedUnexpectedlyEvent; }
    }
  }

  /// <summary>
  /// Restore start and overall restore failure are the two events here declared with
  /// EnabledByDefault false.
  /// </summary>
  [Event( EventLevel.Informational, EventScope.Core, EnabledByDefault = false )]
  public class CoreConfigurationRestoreStartedEvent : EventBase<EventDetailsInfo>
  {
    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.CoreConfigurationRestoreStartedEvent; }
    }
  }

  /// <summary>
  /// This is the only event in this file marked IsPersistent false; its details carry a service
  /// name and a completion percentage.
  /// </summary>
  [Event( EventLevel.Informational, EventScope.Core, EnabledByDefault = true, IsPersistent = false )]
  public class CoreConfigurationRestoreProgressEvent : EventBase<CoreConfigurationRestoreProgressEventDetailsInfo>
  {
    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.CoreConfigurationRestoreProgressEvent; }
    }
  }

  /// <summary>
  /// Success is split into two types by whether a restart occurred. Both use plain details, so the
  /// outcome is told only by the event type and its log id.
  /// </summary>
  [Event( EventLevel.Informational, EventScope.Core, EnabledByDefault = true )]
  public class CoreConfigurationRestoreWithRestartSucceedEvent : EventBase<EventDetailsInfo>
  {
    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.CoreConfigurationRestoreWithRestartSucceedEvent; }
    }
  }

  [Event( EventLevel.Informational, EventScope.Core, EnabledByDefault = true )]
  public class CoreConfigurationRestoreWithoutRestartSucceedEvent : EventBase<EventDetailsInfo>
  {
    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.CoreConfigurationRestoreWithoutRestartSucceedEvent; }
    }
  }

  /// <summary>
  /// Overall restore failure uses plain details, while the per-service failure below carries the
  /// service name and optional error details.
  /// </summary>
  [Event( EventLevel.Error, EventScope.Core, EnabledByDefault = false )]
  public class CoreConfigurationRestoreFailedEvent : EventBase<EventDetailsInfo>
  {
    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.CoreConfigurationRestoreFailedEvent; }
    }
  }


  /// <summary>
  /// Declares IsPersistent true explicitly and uses Warning severity, unlike the Error-level
  /// overall failure above.
  /// </summary>
  [Event( EventLevel.Warning, EventScope.Core, EnabledByDefault = true, IsPersistent = true )]
  public class CoreServiceConfigurationRestoreFailedEvent : EventBase<CoreServiceConfigurationRestoreFailedEventDetailsInfo>
  {
    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.CoreServiceConfigurationRestoreFailedEvent; }
    }
  }
  
  /// <summary>
  /// CoreSettingsSetEvent carries plain details, while CoreConfigurationSetEvent below names the
  /// service whose configuration was set.
  /// </summary>
  [Event(EventLevel.Informational, EventScope.Core, EnabledByDefault = true)]
  public class CoreSettingsSetEvent : EventBase<EventDetailsInfo>
  {
    public override WindowsEventLogId WindowsEventId
    {
      get { return WindowsEventLogId.CoreSettingsSetEvent; }
    }
  }

    [Event(EventLevel.Informational, EventScope.Core, EnabledByDefault = true)]
    public class CoreConfigurationSetEvent : EventBase<CoreConfigurationSetEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.CoreConfigurationSetEvent; }
        }
    }

    [Event( EventLevel.Informational, EventScope.Core, EnabledByDefault = true )]
    public class CoreServiceLocalizationChangedEvent : EventBase<CoreLocalizationEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.CoreServiceLocalizationChangedEvent; }
        }
    }

    /// <summary>
    /// The three configuration backup outcomes share one details type and differ only in severity:
    /// succeeded is Informational, failed is Error and skipped is Warning.
    /// </summary>
    [Event( EventLevel.Informational, EventScope.Core, EnabledByDefault = true )]
    public class CoreConfigurationBackupSucceededEvent : EventBase<CoreConfigurationBackupEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.CoreConfigurationBackupSucceededEvent; }
        }
    }

    [Event( EventLevel.Error, EventScope.Core, EnabledByDefault = true )]
    public class CoreConfigurationBackupFailedEvent : EventBase<CoreConfigurationBackupEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.CoreConfigurationBackupFailedEvent; }
        }
    }

    [Event( EventLevel.Warning, EventScope.Core, EnabledByDefault = true )]
    public class CoreConfigurationBackupSkippedEvent : EventBase<CoreConfigurationBackupEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.CoreConfigurationBackupSkippedEvent; }
        }
    }
}

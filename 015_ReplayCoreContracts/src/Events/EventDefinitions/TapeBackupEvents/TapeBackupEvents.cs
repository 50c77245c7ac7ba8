/*
 * Defines six tape backup events that all carry TapeBackupEventDetailsInfo, a type declared
 * outside this file. Started, completed, canceled and failed each name a background job event as
 * their ParentEventType. Started and completed are disabled by default, while canceled and failed
 * are enabled. Waiting for media and device state changed have no parent and are enabled by
 * default. Every class declares an empty public parameterless constructor.
 */
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;
using Definitions = Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.TapeBackupEvents
{
    /// <summary>
    /// ParentEventType ties this event to BackgroundJobStartedEvent from the Jobs namespace. The
    /// link lives only in the attribute.
    /// </summary>
    [Event(Definitions.EventLevel.Information,
        Definitions.EventScope.VmHost,
        EnabledByDefault = false,
        ParentEventType = typeof(BackgroundJobStartedEvent))]
    public class TapeBackupStartedEvent : EventBase<TapeBackupEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TapeBackupStartedEvent; }
        }

        /// <summary>
        /// Behaves the same as the implicit default constructor. It matters only if another
        /// constructor is added later, because that would otherwise remove the parameterless one.
        /// </summary>
        public TapeBackupStartedEvent()
        {
        }
    }

    [Event(Definitions.EventLevel.Information,
        Definitions.EventScope.VmHost,
        EnabledByDefault = false,
        ParentEventType = typeof(BackgroundJobCompletedEvent))]
    public class TapeBackupCompletedEvent : EventBase<TapeBackupEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {

            get { return WindowsEventLogId.TapeBackupCompletedEvent; }
        }

        public TapeBackupCompletedEvent()
        {
        }
    }

    /// <summary>
    /// Unlike started and completed, cancellation is enabled by default and raised at Warning
    /// level.
    /// </summary>
    [Event(Definitions.EventLevel.Warning,
        Definitions.EventScope.VmHost,
        EnabledByDefault = true,
        ParentEventType = typeof(BackgroundJobCanceledEvent))]
    public class TapeBackupCanceledEvent : EventBase<TapeBackupEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {

            get { return WindowsEventLogId.TapeBackupCanceledEvent; }
        }

        public TapeBackupCanceledEvent()
        {
        }
    }

    /// <summary>
    /// A failure is at Error level, enabled by default, and parented to BackgroundJobFailedEvent.
    /// </summary>
    [Event(Definitions.EventLevel.Error,
        Definitions.EventScope.VmHost,
        EnabledByDefault = true,
        ParentEventType = typeof(BackgroundJobFailedEvent))]
    public class TapeBackupFailedEvent : EventBase<TapeBackupEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {

            get { return WindowsEventLogId.TapeBackupFailedEvent; }
        }

        public TapeBackupFailedEvent()
        {
        }
    }

    /// <summary>
    /// Has no ParentEventType, so it is not tied to any background job event.
    /// </summary>
    [Event(Definitions.EventLevel.Warning,
        Definitions.EventScope.VmHost,
        EnabledByDefault = true)]
    public class TapeBackupWaitingForMediaEvent : EventBase<TapeBackupEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {

            get { return WindowsEventLogId.TapeBackupWaitingForMediaEvent; }
        }

        public TapeBackupWaitingForMediaEvent()
        {
        }
    }

    /// <summary>
    /// At Information level, enabled by default, and without a parent event. It uses the same
    /// details type as the backup lifecycle events.
    /// </summary>
    [Event(Definitions.EventLevel.Information,
        Definitions.EventScope.VmHost,
        EnabledByDefault = true)]
    public class TapeDeviceStateChangedEvent : EventBase<TapeBackupEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TapeDeviceStateChangedEvent; }
        }

        public TapeDeviceStateChangedEvent()
        {
        }
    }
}

using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.Licensing
{
    /// <summary>
    /// Event info for Qore Portal call event
    /// </summary>
    [DataContract(Name = "qorePortalContactedEventDetailsInfo", Namespace = EventManagement.TargetNamespace)]
    public class QorePortalContactedEventDetailsInfo : EventDetailsInfo
    {
    }

    /// <summary>
    /// Occurs when Qore Portal web service has been contacted
    /// </summary>
    [Event(EventLevel.Informational, EventScope.Core, EnabledByDefault = false)]
    public class QorePortalContactedEvent : EventBase<QorePortalContactedEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // The details type adds no fields, so this event carries only the base details.
            get { return WindowsEventLogId.QorePortalContactedEvent; }
        }
    }

    /// <summary>
    /// Occurs when Qore Portal web service fails
    /// </summary>
    /// <seealso cref="QorePortalContactedEvent"/>
    [Event(EventLevel.Warning, EventScope.Core, EnabledByDefault = false)]
    public class QorePortalContactedFailedEvent : EventBase<QorePortalContactedEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // Like the success event, this failure is disabled by default. It is raised at Warning
            // level.
            get { return WindowsEventLogId.QorePortalContactedFailedEvent; }
        }
    }
}

using System.Runtime.Serialization;
using Replay.Core.Contracts.Licensing;

namespace Replay.Core.Contracts.Events.EventDefinitions.Licensing
{
    /// <summary>
    /// Event info for LicensePortalContacted event
    /// </summary>
    [DataContract(Name = "licensePortalContactedEventDetailsInfo", Namespace = EventManagement.TargetNamespace)]
    public class LicensePortalContactedEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Gets or sets phone home web service call result info
        /// </summary>
        [DataMember(Name = "phoneHomeSessionResult")]
        public PhoneHomeSessionResult PhoneHomeSessionResult { get; set; }
    }

    /// <summary>
    /// Occurs when License Portal web service has been contacted
    /// </summary>
    [Event(EventLevel.Informational, EventScope.Core, EnabledByDefault = false)]
    public class LicensePortalContactedEvent : EventBase<LicensePortalContactedEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // It is disabled by default, so routine portal calls are not reported unless someone
            // enables them.
            get { return WindowsEventLogId.LicensePortalContactedEvent; }
        }
    }

    /// <summary>
    /// Occurs when License Portal web service fails
    /// </summary>
    /// <seealso cref="LicensePortalContactedEvent"/>
    [Event(EventLevel.Warning, EventScope.Core, EnabledByDefault = false)]
    public class FailedToContactLicensePortalEvent : EventBase<LicensePortalContactedEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // It uses the same details type as the success event, so the portal call result is
            // carried in both cases. It is a Warning and disabled by default.
            get { return WindowsEventLogId.FailedToContactLicensePortalEvent; }
        }
    }
}

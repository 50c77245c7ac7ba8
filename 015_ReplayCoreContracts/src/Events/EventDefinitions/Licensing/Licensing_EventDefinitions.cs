/*
 * Declares three Appliance-scope, Information-level licensing events. The product name and privacy
 * policy events are disabled by default and set IsPersistent to false.
 * LicenseConstraintsChangedEvent is enabled by default and leaves IsPersistent unset.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.Licensing
{
    [Event(EventLevel.Information, EventScope.Appliance, EnabledByDefault = false, IsPersistent = false)]
    public class ProductNameChangedEvent: EventBase<EventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.ProductNameChangedEvent;
    }

    /// <summary>
    /// The only event here with its own payload type, PrivacyPolicyChangedEventDetailsInfo; the
    /// other two use the bare EventDetailsInfo.
    /// </summary>
    [Event(EventLevel.Information, EventScope.Appliance, EnabledByDefault = false, IsPersistent = false)]
    public class PrivacyPolicyChangedEvent: EventBase<PrivacyPolicyChangedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.PrivacyPolicyChangedEvent;
    }

    [Event(EventLevel.Information, EventScope.Appliance, EnabledByDefault = true)]
    public class LicenseConstraintsChangedEvent: EventBase<EventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.LicenseConstraintsChangedEvent;
    }
}

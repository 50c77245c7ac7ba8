using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.Licensing
{
    /// <summary>
    /// Capacity limit event info 
    /// </summary>
    [DataContract(Name = "capacityLimitEventDetailsInfo", Namespace = EventManagement.TargetNamespace)]
    public class CapacityLimitEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Creates new instance of CapacityLimitEventDetailsInfo
        /// </summary>
        /// <param name="capacityExceededLimitPercent">Capacity exceeding limit</param>
        public CapacityLimitEventDetailsInfo(int capacityExceededLimitPercent)
        {
            // The percent is stored as given, with no range check, so a negative value or one over
            // 100 is kept unchanged.
            CapacityExceededLimitPercent = capacityExceededLimitPercent;
        }

        /// <summary>
        /// Gets or sets capacity exceeding limit
        /// </summary>
        [DataMember(Name = "capacityExceededLimitPercent")]
        public int CapacityExceededLimitPercent { get; set; }
    }

    /// <summary>
    /// Capacity limit exceeding warning event. Occurs when transfer is blocked due to exceeding of configured repository capacity limit
    ///                     by certain percent and grace period exists.
    /// </summary>
    /// <seealso cref="CapacityLimitExceededWarningEvent"/>
    [Event(EventLevel.Warning, EventScope.Core, EnabledByDefault = true)]
    public class CapacityLimitExceedingWarningEvent : EventBase<CapacityLimitEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // A grace period still exists here, so this is a Warning. The exceeded warning covers
            // the case where no grace period remains.
            get { return WindowsEventLogId.CapacityLimitExceedingWarningEvent; }
        }
    }

    /// <summary>
    /// Capacity limit exceeded warning event. Occurs when transfer is blocked due to exceeding of configured repository capacity limit
    ///                     by certain percent and grace period not exists.
    /// </summary>
    /// <seealso cref="CapacityLimitExceedingWarningEvent"/>
    [Event(EventLevel.Warning, EventScope.Core, EnabledByDefault = true)]
    public class CapacityLimitExceededWarningEvent : EventBase<CapacityLimitEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // There is no grace period left. It stays at Warning level, while the separate error
            // event reports a real block at Error level.
            get { return WindowsEventLogId.CapacityLimitExceededWarningEvent; }
        }
    }

    /// <summary>
    /// Occurs when transfer is blocked due to exceeding of configured repository capacity limit
    ///                     by certain percent.
    /// </summary>
    /// <seealso cref="CapacityLimitExceedingWarningEvent"/>
    [Event(EventLevel.Error, EventScope.Core, EnabledByDefault = true)]
    public class CapacityLimitExceededErrorEvent : EventBase<CapacityLimitEventDetailsInfo>
    {
        /// <summary>
        /// Gets Windows Event Log identifier to use when logging this event to Windows Event Log
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            // This is the Error-level member of the capacity limit events. All three share the
            // same details and Core scope.
            get { return WindowsEventLogId.CapacityLimitExceededErrorEvent; }
        }
    }
}

/*
 * Declares a single Error-level event, at VmHost scope, raised when a scheduled persist of core
 * state fails to start. Its details type carries only a Reason string, which callers set after
 * construction.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;
using Definitions = Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.PersistCoreState
{
    /// <summary>
    /// The contract name in the attribute differs from the class name. Serialized data uses the
    /// attribute value, so renaming the class does not change the wire format.
    /// </summary>
    [DataContract(Namespace = ReplayConstants.DefaultDataContractNamespace,
        Name = "scheduledPersistCoreStateFailedEventDetailsInfo")]
    public class ScheduledPersistCoreStateStartFailedEventDetailsInfo : EventDetailsInfo
    {
        [DataMember(Name = DataMembersNames.Reason)]
        public string Reason { get; set; }
    }

    [Event(Definitions.EventLevel.Error, Definitions.EventScope.VmHost, EnabledByDefault = true)]
    public class ScheduledPersistCoreStateStartFailedEvent
        : EventBase<ScheduledPersistCoreStateStartFailedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ScheduledPersistCoreStateStartFailedEvent; }
        }
    }
}

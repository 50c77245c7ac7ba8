/*
 * Defines the success and failure events for report generation. Both are at VmHost scope, disabled
 * by default, and marked IsPersistent false. They share a details type that holds the report id
 * and a request description.
 */
using System;
using System.Runtime.Serialization;
using Definitions = Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.ReportingEvents
{
    [DataContract(Namespace = ReplayConstants.DefaultDataContractNamespace, Name = DataContractNames.ReportingEventsDetailsInfo)]
    public class ReportingEventsDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// With EmitDefaultValue false, a ReportId left as Guid.Empty is omitted from the
        /// serialized output.
        /// </summary>
        [DataMember(Name = DataMembersNames.ReportId, EmitDefaultValue = false)]
        public Guid ReportId { get; set; }

        /// <summary>
        /// This property has no DataMember attribute. Because the class is a DataContract, the
        /// serializer does not include it, and it is only available on the in-process object.
        /// </summary>
        public string RequestDescription { get; set; }
    }

    [Event(Definitions.EventLevel.Information, Definitions.EventScope.VmHost, EnabledByDefault = false, IsPersistent = false)]
    public class ReportGenerationSucceededEvent : EventBase<ReportingEventsDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ReportGenerationSucceededEvent; }
        }
    }

    [Event(Definitions.EventLevel.Error, Definitions.EventScope.VmHost, EnabledByDefault = false, IsPersistent = false)]
    public class ReportGenerationFailedEvent : EventBase<ReportingEventsDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ReportGenerationFailedEvent; }
        }
    }
}

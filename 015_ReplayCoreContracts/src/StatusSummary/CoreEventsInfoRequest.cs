/*
 * Request that carries the date range of events to query; it is the only data member and may be
 * null.
 */
namespace Replay.Core.Contracts.StatusSummary
{
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.Events;

    [DataContract(Name = "coreEventsInfoRequest", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class CoreEventsInfoRequest
    {
        [DataMember(Name = "eventsDateRange")]
        public EventsDateRange EventsDateRange
        {
            get;
            set;
        }
    }
}

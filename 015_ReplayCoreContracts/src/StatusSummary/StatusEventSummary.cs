/*
 * Pairs an event summary with background job info so both travel as one status entry; either
 * member may be null.
 */
namespace Replay.Core.Contracts.StatusSummary
{
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.BackgroundJobs;
    using Replay.Core.Contracts.Events;

    [DataContract(Name = "statusEventSummary", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class StatusEventSummary
    {
        [DataMember(Name = "eventSummary")]
        public EventSummary EventSummary
        {
            get;
            set;
        }

        [DataMember(Name = "backgroundJobInfo")]
        public BackgroundJobInfo BackgroundJobInfo
        {
            get;
            set;
        }
    }
}

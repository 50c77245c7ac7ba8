/*
 * Holds a job name and reason for scheduled backup start events; with no declared constructor,
 * callers create it empty and set both properties.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.ScheduledArchives
{
    [DataContract(Name = "scheduledArchiveStartFailedEventDetailsInfo", Namespace = EventConsts.NameSpace)]
    public class ScheduledArchiveStartFailedEventDetailsInfo : EventDetailsInfo
    {
        [DataMember(Name = "jobName")]
        public string JobName { get; set; }

        [DataMember(Name = "reason")]
        public string Reason { get; set; }
    }
}

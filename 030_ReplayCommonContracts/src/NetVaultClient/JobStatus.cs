/*
 * Data contract for the status of one job: identifier, rate, transferred amount, average size,
 * start and end times, state and a status string. Each member is serialized under a fixed
 * camel-case name, so renaming a property does not change the wire format.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.NetVaultClient
{
    [DataContract(
        Name = "nvJobStatus",
        Namespace = "http://ralridor.com/management/api/2010/05"
        )]
    public class JobStatus
    {
        [DataMember(Name = "id")]
        public Guid Id { get; set; }

        [DataMember(Name = "rate")]
        public long Rate { get; set; }

        [DataMember(Name = "transferred")]
        public long Transferred { get; set; }

        [DataMember(Name = "averageSize")]
        public long AverageSize { get; set; }

        [DataMember(Name = "startTime")]
        public DateTime StartTime { get; set; }

        [DataMember(Name = "endTime")]
        public DateTime EndTime { get; set; }

        [DataMember(Name = "state")]
        public JobState State { get; set; }

        [DataMember(Name = "status")]
        public String Status { get; set; }
    }
}

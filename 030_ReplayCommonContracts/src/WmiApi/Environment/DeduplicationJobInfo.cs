/*
 * Sealed, settable record of one deduplication job: identity, owning process, target volume, job
 * type, schedule type, priority, memory, state and progress, start time, and several flags. The
 * numeric codes are kept as raw integers, not enums.
 */
using System;

namespace Replay.Common.Contracts.WmiApi.Environment
{
    public sealed class DeduplicationJobInfo
    {
        public String Id { get; set; }

        public UInt32 ProcessId { get; set; }

        public String Volume { get; set; }

        public String VolumeId { get; set; }

        public UInt32 JobType { get; set; }

        public UInt32 ScheduleType { get; set; }

        public Boolean StopWhenSystemBusy { get; set; }

        public UInt32 Priority { get; set; }

        public UInt32 Memory { get; set; }

        public UInt32 State { get; set; }

        public UInt32 Progress { get; set; }

        public DateTime StartTime { get; set; }

        public Boolean Full { get; set; }

        public Boolean ReadOnly { get; set; }
    }
}

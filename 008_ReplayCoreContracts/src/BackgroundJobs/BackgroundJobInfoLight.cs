/*
 * Data contract for a reduced job record carrying identity, type, status, timing and progress
 * fields, with a shared comparer that matches records by Id alone.
 */
namespace Replay.Core.Contracts.BackgroundJobs
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Replay.Reporting.Contracts;

    /// <summary>Represents a background job</summary>
    [DataContract(Name = "jobLight", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class BackgroundJobInfoLight
    {
        /// <summary>
        /// Created once and handed out by IdComparer, so every caller shares the same comparer
        /// instance.
        /// </summary>
        private static readonly IEqualityComparer<BackgroundJobInfoLight> IdComparerInstance = new IdEqualityComparer();

        /// <summary>Returns an object capable of comparing two instances of <see cref="BackgroundJobInfoLight" /> by checking if their IDs are identical.</summary>
        public static IEqualityComparer<BackgroundJobInfoLight> IdComparer
        {
            get { return IdComparerInstance; }
        }

        /// <summary>
        /// Id is the only field the comparer looks at.
        /// </summary>
        [DataMember(Name = "id")]
        public Guid Id { get; set; }

        [DataMember(Name = "jobType")]
        public BackgroundJobType JobType { get; set; }

        [DataMember(Name = "isCancelable")]
        public bool IsCancelable { get; set; }

        [DataMember(Name = "isNightlyJob")]
        public bool IsNightlyJob { get; set; }

        [DataMember(Name = "summary")]
        public string Summary { get; set; }

        [DataMember(Name = "status")]
        public JobStatus Status { get; set; }

        [DataMember(Name = "creationTime")]
        public DateTime CreationTime { get; set; }

        [DataMember(Name = "startTime")]
        public DateTime StartTime { get; set; }

        [DataMember(Name = "endTime")]
        public DateTime EndTime { get; set; }

        [DataMember(Name = "workUnit")]
        public string WorkUnit { get; set; }

        [DataMember(Name = "totalWork")]
        public ulong TotalWork { get; set; }

        [DataMember(Name = "progress")]
        public ulong Progress { get; set; }

        [DataMember(Name = "rate")]
        public double Rate { get; set; }

        [DataMember(Name = "blockerJobId")]
        public Guid BlockerJobId { get; set; }

        /// <summary>
        /// Two records are equal when they have the same runtime type and the same Id; other fields
        /// such as Status or Progress are ignored.
        /// </summary>
        private sealed class IdEqualityComparer : IEqualityComparer<BackgroundJobInfoLight>
        {
            public bool Equals(BackgroundJobInfoLight x, BackgroundJobInfoLight y)
            {
                // Same reference, including both being null, counts as equal before any null check
                // runs.
                if (ReferenceEquals(x, y))
                    return true;
                if (x == null)
                    return false;
                if (y == null)
                    return false;
                // A derived-type instance never equals a base-type instance, even when both have
                // the same Id.
                if (x.GetType() != y.GetType())
                    return false;
                return x.Id.Equals(y.Id);
            }

            /// <summary>
            /// Hashes only the Id, so it agrees with Equals; a null obj throws here because Id is
            /// read directly.
            /// </summary>
            public int GetHashCode(BackgroundJobInfoLight obj)
            {
                return obj.Id.GetHashCode();
            }
        }
    }
}

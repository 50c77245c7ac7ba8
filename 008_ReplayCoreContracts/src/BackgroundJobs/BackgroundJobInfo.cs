namespace Replay.Core.Contracts.BackgroundJobs
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.Serialization;
    using global::Replay.Core.Contracts.BackgroundJobs.Replication;
    using global::Replay.Reporting.Contracts;

    /// <summary>Represents a single background job.</summary>
    [Serializable]
    [DataContract(Name = "job", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class BackgroundJobInfo
    {
        /// <summary>
        /// The comparer is shared and stateless, so one instance serves every caller of Comparer.
        /// </summary>
        private static readonly IEqualityComparer<BackgroundJobInfo> ComparerInstance = new BackgroundJobInfoEqualityComparer();
        /// <summary>
        /// A Dictionary is used only as an empty, read-only-in-practice sequence returned when
        /// there is no request; callers must not cast and modify it.
        /// </summary>
        private static readonly IEnumerable<KeyValuePair<string, string>> EmptyKeyValuePairList = new Dictionary<string, string>();

        /// <summary>Returns an object capable of comparing two instances of <see cref="BackgroundJobInfo" /> by checking if their IDs are identical. In addition, this supports comparison of <i>null</i> instances.</summary>
        public static IEqualityComparer<BackgroundJobInfo> Comparer
        {
            get { return ComparerInstance; }
        }

        /// <summary>Gets the background job request object.</summary>
        [DataMember(Name = "request")]
        public BackgroundJobRequest Request { get; set; }
        /// <summary>Gets the background job unique identifier.</summary>
        [DataMember(Name = "id")] public Guid Id { get; set; }
        /// <summary>Gets the blocker background job identifier.</summary>
        [DataMember(Name = "blockerJobId")] public Guid BlockerJobId { get; set; }
        /// <summary>Gets the parent background job identifier.</summary>
        [DataMember(Name = "parentJobId", EmitDefaultValue = false)] public Guid? ParentJobId { get; set; }

        /// <summary>Gets the summary of the job.</summary>
        [DataMember(Name = "summary")] public string Summary { get; set; }

        /// <summary>Gets the phase of the job - what is the job doing?</summary>
        [DataMember(Name = "phase")] public string Phase { get; set; }

        /// <summary>Gets the name of the work unit of the job.</summary>
        [DataMember(Name = "workUnit")] public string WorkUnit { get; set; }

        /// <summary>Gets the status of the job.</summary>
        [DataMember(Name = "status")] public JobStatus Status { get; set; }

        /// <summary>Gets the total work units that the job needs to process.</summary>
        [DataMember(Name = "totalWork")] public ulong TotalWork { get; set; }
        /// <summary>Gets the current progress where the job has already reached in total work units.</summary>
        [DataMember(Name = "progress")] public ulong Progress { get; set; }
        /// <summary>Gets the current rate the job runs at.</summary>
        [DataMember(Name = "rate")] public double Rate { get; set; }
        /// <summary>Gets the estimated time that the job requires to finish.</summary>
        [DataMember(Name = "estimatedTimeRemaining")] public TimeSpan EstimatedTimeRemaining { get; set; }
        /// <summary>Gets the failure reason why the job failed.</summary>
        [DataMember(Name = "failureReason")] public WCFClientBase.ServerError FailureReason { get; set; }

        /// <summary>Gets the name of the account which initiated the job.</summary>
        [DataMember(Name = "initiatingAccount")]
        public string InitiatingAccount { get; set; }

        /// <summary>Gets the name of the account which canceled the job.</summary>
        [DataMember(Name = "cancelingAccount")]
        public string CancelingAccount { get; set; }

        /// <summary>Gets the time when the job was created.</summary>
        [DataMember(Name = "creationTime")]
        public DateTime CreationTime { get; set; }

        /// <summary>Gets the time when the job was started by a job queue.</summary>
        [DataMember(Name = "startTime")]
        public DateTime StartTime { get; set; }

        /// <summary>Gets the time when the job was finished.</summary>
        [DataMember(Name = "endTime")]
        public DateTime EndTime { get; set; }

        /// <summary>Gets a value indicating whether the job has been expired.</summary>
        [DataMember(Name = "isExpired")]
        public bool IsExpired { get; set; }

        /// <summary>Gets a value indicating whether the job can be canceled.</summary>
        [DataMember(Name = "Cancelable")]
        public bool IsCancelable { get; set; }

        /// <summary>
        /// JobClassName is still serialized for readers of the old contract; new code sets JobType
        /// instead.
        /// </summary>
        [DataMember(Name = "jobClassName", EmitDefaultValue = false)]
        [Obsolete("Use JobType")]
        public string JobClassName { get; set; }

        [DataMember(Name = "jobType", EmitDefaultValue = false)]
        public BackgroundJobType JobType { get; set; }

        /// <summary>
        /// Omitted from the payload when null, so readers must treat a missing element as no child
        /// jobs rather than an empty list.
        /// </summary>
        [DataMember(Name = "childJobs", EmitDefaultValue = false)]
        public BackgroundJobInfoCollection ChildJobsInfo { get; set; }

        [DataMember(Name = "jobKind")]
        public BackgroundJobKind JobKind { get; set; }

        /// <summary>
        /// Nullable so that jobs which transmit nothing can be told apart from jobs that
        /// transmitted zero bytes.
        /// </summary>
        [DataMember(Name = "transmittedData")]
        public ulong? TransmittedData { get; set; }

        [DataMember(Name = "elapsedTime")]
        public TimeSpan ElapsedTime { get; set; }

        /// <summary>
        /// Built on every read by reflection over the request's public instance properties; only
        /// properties carrying DisplayAttribute appear, keyed by their display name.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> AdditionalParameters
        {
            get
            {
                // A null property value becomes an empty string, so every listed parameter has a
                // value. For example, a property shown as "Target" holding null yields ("Target",
                // "").
                return Request != null ? Request.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
                    .Select(p => new { p, attrs = p.GetCustomAttributes(typeof(DisplayAttribute), true) })
                    .Where(i => i.attrs.Length > 0)
                    .Select(i => new KeyValuePair<string, string>(((DisplayAttribute)(i.attrs[0])).GetName(), (i.p.GetValue(Request, null) ?? string.Empty).ToString())) : EmptyKeyValuePairList;
            }
        }
        /// <summary>Since the object itself is mutable it's a bad idea to return the same instance as a converted shorten info. This method clones all properties to a newly created instance.</summary>
        /// <param name="obj">Instance to convert</param>
        /// <returns>Shorten info instance filled with same values.</returns>
        public static implicit operator ShortenBackgroundJobInfo(BackgroundJobInfo obj)
        {
            // JobType, JobKind, JobClassName and Request are not copied; JobType survives only as
            // the two replication flags, so other job types are lost in the condensed form.
            return obj != null ? new ShortenBackgroundJobInfo
            {
                BlockerJobId = obj.BlockerJobId,
                CancelingAccount = obj.CancelingAccount,
                CreationTime = obj.CreationTime,
                ElapsedTime = obj.ElapsedTime,
                EndTime = obj.EndTime,
                EstimatedTimeRemaining = obj.EstimatedTimeRemaining,
                FailureReason = obj.FailureReason,
                Id = obj.Id,
                InitiatingAccount = obj.InitiatingAccount,
                IsCancelable = obj.IsCancelable,
                IsExpired = obj.IsExpired,
                ParentJobId = obj.ParentJobId,
                Phase = obj.Phase,
                Progress = obj.Progress,
                Rate = obj.Rate,
                StartTime = obj.StartTime,
                Status = obj.Status,
                Summary = obj.Summary,
                TotalWork = obj.TotalWork,
                TransmittedData = obj.TransmittedData,
                WorkUnit = obj.WorkUnit,
                ChildJobsInfo = obj.ChildJobsInfo,
                IsReplicationJob = obj.JobType == BackgroundJobType.ReplicationJob,
                IsRemoteReplicationJob = obj.JobType == BackgroundJobType.RemoteReplicationJob,
            } : null;
        }

        /// <summary>
        /// The reverse conversion leaves Request, JobType and JobKind at their defaults, so a round
        /// trip does not restore them and AdditionalParameters becomes empty.
        /// </summary>
        public static implicit operator BackgroundJobInfo(ShortenBackgroundJobInfo obj)
        {
            return obj != null ? new BackgroundJobInfo
            {
                BlockerJobId = obj.BlockerJobId,
                CancelingAccount = obj.CancelingAccount,
                CreationTime = obj.CreationTime,
                ElapsedTime = obj.ElapsedTime,
                EndTime = obj.EndTime,
                EstimatedTimeRemaining = obj.EstimatedTimeRemaining,
                FailureReason = obj.FailureReason,
                Id = obj.Id,
                InitiatingAccount = obj.InitiatingAccount,
                IsCancelable = obj.IsCancelable,
                IsExpired = obj.IsExpired,
                ParentJobId = obj.ParentJobId,
                Phase = obj.Phase,
                Progress = obj.Progress,
                Rate = obj.Rate,
                StartTime = obj.StartTime,
                Status = obj.Status,
                Summary = obj.Summary,
                TotalWork = obj.TotalWork,
                TransmittedData = obj.TransmittedData,
                WorkUnit = obj.WorkUnit,
                ChildJobsInfo = obj.ChildJobsInfo,
            } : null;
        }

        /// <summary>
        /// Equality uses only Id and treats two nulls as equal, and the hash likewise uses only
        /// Id, so items with the same Id but different JobType compare equal and hash alike.
        /// </summary>
        private sealed class BackgroundJobInfoEqualityComparer : IEqualityComparer<BackgroundJobInfo>
        {
            public bool Equals(BackgroundJobInfo x, BackgroundJobInfo y)
            {
                return x == null && y == null || x != null && y != null && x.Id == y.Id;
            }

            public int GetHashCode(BackgroundJobInfo obj)
            {
                // GetHashCode is called with a non-null instance only; a null argument throws
                // here.
                return obj.Id.GetHashCode();
            }
        }
    }
}

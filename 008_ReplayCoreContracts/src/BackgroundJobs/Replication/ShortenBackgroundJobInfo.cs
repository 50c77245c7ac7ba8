using Replay.Reporting.Contracts;
using System;
using System.Runtime.Serialization;
using WCFClientBase;
namespace Replay.Core.Contracts.BackgroundJobs.Replication
{
    /// <summary>
    /// Short information about a background job.
    /// </summary>
    [DataContract(Name = "shortenJob", Namespace = ServiceNS.ManagementService)]
    [Serializable]
    public class ShortenBackgroundJobInfo
    {
        #region DataContract members
        /// <summary>
        /// Id of the job
        /// </summary>
        [DataMember(Name = "id")]
        public Guid Id { get; set; }
        /// <summary>
        /// Id of the job which blocks this job
        /// </summary>
        [DataMember(Name = "blockerJobId")]
        public Guid BlockerJobId { get; set; }
        /// <summary>
        /// The id of the parent job.
        /// </summary>
        [DataMember(Name = "parentJobId", EmitDefaultValue = false)]
        public Guid? ParentJobId { get; set; }
        /// <summary>
        /// Summary of the job
        /// </summary>
        [DataMember(Name = "summary")]
        public string Summary { get; set; }
        /// <summary>
        /// Busy phase of the job
        /// </summary>
        [DataMember(Name = "phase")]
        public string Phase { get; set; }
        /// <summary>
        /// Unit of busy phase of the job
        /// </summary>
        [DataMember(Name = "workUnit")]
        public string WorkUnit { get; set; }
        /// <summary>
        /// Current status of the job
        /// </summary>
        [DataMember(Name = "status")]
        public JobStatus Status { get; set; }
        /// <summary>
        /// Total workload of the job
        /// </summary>
        [DataMember(Name = "totalWork")]
        public ulong TotalWork { get; set; }
        /// <summary>
        /// Work already done by the job
        /// </summary>
        [DataMember(Name = "progress")]
        public ulong Progress { get; set; }
        /// <summary>
        /// Throughput of the job
        /// </summary>
        [DataMember(Name = "rate")]
        public double Rate { get; set; }
        /// <summary>
        /// Estimated remaining time
        /// </summary>
        [DataMember(Name = "estimatedTimeRemaining")]
        public TimeSpan EstimatedTimeRemaining { get; set; }
        /// <summary>
        /// Error description of the failed job
        /// </summary>
        [DataMember(Name = "failureReason")]
        public ServerError FailureReason { get; set; }
        /// <summary>
        /// Job initiator's account name
        /// </summary>
        [DataMember(Name = "initiatingAccount")]
        public string InitiatingAccount { get; set; }
        /// <summary>
        /// Job cancelling account name
        /// </summary>
        [DataMember(Name = "cancelingAccount")]
        public string CancelingAccount { get; set; }
        /// <summary>
        /// The Creation time of the job
        /// </summary>
        [DataMember(Name = "creationTime")]
        public DateTime CreationTime { get; set; }
        /// <summary>
        /// The start time of the job
        /// </summary>
        [DataMember(Name = "startTime")]
        public DateTime StartTime { get; set; }
        /// <summary>
        /// The end time of the job
        /// </summary>
        [DataMember(Name = "endTime")]
        public DateTime EndTime { get; set; }
        /// <summary>
        /// The name of the job execution class.
        /// </summary>
        [Obsolete("Use JobType")]
        [DataMember(Name = "jobClassName", EmitDefaultValue = false)]
        public string JobClassName
        {
            // Obsolete only warns code that compiles against this property. The DataMember keeps
            // jobClassName on the wire, and with EmitDefaultValue off a null value is left out of
            // the payload entirely. Job properties below this one are always written, even at
            // their default values, so receivers see false, zero or DateTime.MinValue rather than
            // a missing element.
            get; set;
        }

        /// <summary>
        /// The amount of bytes transmitted since job creation.
        /// </summary>
        [DataMember(Name = "transmittedData")]
        public ulong? TransmittedData { get; set; }

        /// <summary>
        /// Gets the elapsed time of the job
        /// </summary>
        [DataMember(Name = "elapsedTime")]
        public TimeSpan ElapsedTime { get; set; }

        /// <summary>
        /// Return child jobs info
        /// </summary>
        [DataMember(Name = "childJobs", EmitDefaultValue = false)]
        public ShortenBackgroundJobInfoCollection ChildJobsInfo { get; set; }
        /// <summary>
        /// Indicates whether the job is a replication job
        /// </summary>
        [DataMember(Name = "isReplicationJob")]
        public bool IsReplicationJob { get; set; }

        /// <summary>
        /// Indicates whether the job is a remote replication job
        /// </summary>
        [DataMember(Name = "isRemoteReplicationJob")]
        public bool IsRemoteReplicationJob { get; set; }

        /// <summary>
        /// Indicates whether the job is expired
        /// </summary>
        [DataMember(Name = "isExpired")]
        public bool IsExpired { get; set; }

        /// <summary>
        /// Determines if it is possible to cancel the background job
        /// </summary>
        [DataMember(Name = "Cancelable")]
        public bool IsCancelable { get; set; }
        #endregion
    }
}

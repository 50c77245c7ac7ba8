using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Storage.Deduplication
{
	/// <summary> Deduplication job summary information. </summary>
	[DataContract(Name = "deduplicationJobInfo", Namespace = Constants.XmlNamespace)]
	public sealed class DeduplicationJobInfo
	{
		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		/// <value>The identifier.</value>
		[DataMember(Name = "id")]
		public string Id { get; set; }

		/// <summary>
		/// Gets or sets the volume.
		/// </summary>
		/// <value>The volume.</value>
		[DataMember(Name = "volume")]
		public string Volume { get; set; }

		/// <summary>
		/// Gets or sets the volume unique identifier.
		/// </summary>
		/// <value>The volume unique identifier.</value>
		[DataMember(Name = "volumeId")]
		public string VolumeId { get; set; }

		/// <summary>
		/// Gets or sets the type of the job.
		/// </summary>
		/// <value>The type of the job.</value>
		[DataMember(Name = "jobType")]
		public DeduplicationJobType JobType { get; set; }

		/// <summary>
		/// Gets or sets the type of the schedule.
		/// </summary>
		/// <value>The type of the schedule.</value>
		[DataMember(Name = "scheduleType")]
		public DeduplicationJobScheduleType ScheduleType { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [stop when system busy].
		/// </summary>
		/// <value><c>true</c> if [stop when system busy]; otherwise, <c>false</c>.</value>
		[DataMember(Name = "stopWhenSystemBusy")]
		public bool StopWhenSystemBusy { get; set; }

		/// <summary>
		/// Gets or sets the priority.
		/// </summary>
		/// <value>The priority.</value>
		[DataMember(Name = "priority")]
		public DeduplicationJobPriority Priority { get; set; }

		/// <summary>
		/// Gets or sets the memory.
		/// </summary>
		/// <value>The memory.</value>
		[DataMember(Name = "memory")]
		public uint Memory { get; set; }

		/// <summary>
		/// Gets or sets the state.
		/// </summary>
		/// <value>The state.</value>
		[DataMember(Name = "state")]
		public DeduplicationJobState State { get; set; }

		/// <summary>
		/// Gets or sets the progress.
		/// </summary>
		/// <value>The progress.</value>
		[DataMember(Name = "progress")]
		public uint Progress { get; set; }

		/// <summary>
		/// Gets or sets the start time.
		/// </summary>
		/// <value>The start time.</value>
		[DataMember(Name = "startTime")]
		public DateTime StartTime { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="DeduplicationJobInfo"/> is full.
		/// </summary>
		/// <value><c>true</c> if full; otherwise, <c>false</c>.</value>
		[DataMember(Name = "full")]
		public bool Full { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="DeduplicationJobInfo"/> is readonly.
		/// </summary>
		/// <value><c>true</c> if readonly; otherwise, <c>false</c>.</value>
		[DataMember(Name = "readOnly")]
		public bool ReadOnly { get; set; }

		/// <summary>
		/// Gets or sets the process identifier.
		/// </summary>
		/// <value>The process identifier.</value>
		[DataMember(Name = "processId")]
		public uint ProcessId { get; set; }
	}
}

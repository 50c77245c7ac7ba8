using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Tapes
{
	/// <summary>
	/// Defines the callback interface of the job used to restore segments to the tempPath folder
	/// </summary>
	[DataContract(Name = "restoreSegmentsJobRequest", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class RestoreSegmentsJobRequest : ChildBackgroundJobRequest
	{
		/// <summary>
		/// Gets or sets the backup session identifier.
		/// </summary>
		[DataMember(Name = "backupSessionId")]
		public Guid BackupSessionId { get; set; }

		/// <summary>
		/// Gets or sets the temp path.
		/// </summary>
		[DataMember(Name = "tempPath")]
		public string TempPath { get; set; }

		/// <summary>
		/// Gets or sets the core identifier.
		/// </summary>
		[DataMember(Name = "coreId")]
		public Guid CoreId { get; set; }
	}
}

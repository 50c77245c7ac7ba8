using System.Collections.Generic;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Tapes
{
	/// <summary>
	/// Defines the callback interface of the job used to backup existing archive(s)
	/// </summary>
	[DataContract(Name = "backupArchiveJobRequest", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class BackupArchiveJobRequest : ChildBackgroundJobRequest
	{
		/// <summary>
		/// Gets or sets the target device.
		/// </summary>
		public TapeDeviceLocation TargetDevice { get; set; }

		/// <summary>
		/// If specified, these are exact device ids where to backup
		/// </summary>
		public IEnumerable<string> TargetDeviceIds { get; set; }
	}
}

using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Tapes
{
	/// <summary>
	/// Defines the callback interface of the job used to create archive(s)
	/// </summary>
	[DataContract(Name = "createArchiveJobRequest", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class CreateArchiveJobRequest : ChildBackgroundJobRequest
	{
		/// <summary>
		/// Gets or sets the backup job request.
		/// </summary>
		[DataMember(Name = "backupJobRequest")]
		public Backup.BackupJobRequest BackupJobRequest { get; set; }
	}
}

using System.Runtime.Serialization;
using Replay.Core.Contracts.Backup;

namespace Replay.Core.Contracts.Tapes
{
	/// <summary>
	/// Defines the callback interface of the job used to perform tape backup
	/// </summary>
	[DataContract(Name = "tapeBackupJobRequest", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class TapeBackupJobRequest : BackupJobRequest
	{
	}
}

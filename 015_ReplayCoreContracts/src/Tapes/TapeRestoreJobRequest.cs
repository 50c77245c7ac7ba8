using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Backup;

namespace Replay.Core.Contracts.Tapes
{
	/// <summary>
	/// Defines the callback interface of the job used to restore backup sessions stored on tape.
	/// </summary>
	[DataContract(Name = "tapeRestoreJobRequest", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class TapeRestoreJobRequest : RestoreJobRequest
	{
		/// <summary>
		/// Only the session id carries a DataMember here.
		/// </summary>
		[DataMember(Name = "backupSessionId")]
		public Guid BackupSessionId { get; set; }

		/// <summary>
		/// Has no DataMember, so the data contract serializer never sends it and it arrives as
		/// Guid.Empty.
		/// </summary>
		public Guid CoreId { get; set; }
	}
}

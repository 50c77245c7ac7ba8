using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Backup;

namespace Replay.Core.Contracts.Tapes
{
	/// <summary>
	/// Defines the class representing basic metadata information of the tape snapshot.
	/// </summary>
	[DataContract(Name = "tapeSnapshot", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class TapeSnapshot
	{
		/// <summary>
		/// Serialized as "sessionId", while restore requests name the same kind of value
		/// "backupSessionId".
		/// </summary>
		[DataMember(Name = "sessionId")]
		public Guid SessionId { get; set; }

		/// <summary>
		/// Null when the sender omits the manifest.
		/// </summary>
		[DataMember(Name = "backupMetadata")]
		public BackupManifest BackupMetadata { get; set; }
	}
}

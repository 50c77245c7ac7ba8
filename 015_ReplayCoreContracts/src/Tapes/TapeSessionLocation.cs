using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Backup.Locations;

namespace Replay.Core.Contracts.Tapes
{
	/// <summary>
	/// A backup session stored on tape, as a restore source.
	/// </summary>
	[Serializable]
	[DataContract(Name = "tapeSessionLocation", Namespace = GlobalConstants.Namespace)]
	public class TapeSessionLocation : BackupLocation
	{
		[DataMember(Name = "sessionId")]
		public Guid SessionId { get; set; }
	}
}

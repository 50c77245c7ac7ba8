using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.NetVaultClient;

namespace Replay.Core.Contracts.Tapes
{
	/// <summary>
	/// Defines the class describing configuration of the tape backup service
	/// </summary>
	[Serializable]
	[DataContract(Name = "tapeBackupConfiguration", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class TapeBackupConfiguration
	{
		/// <summary>
		/// Gets or sets the credentials.
		/// </summary>
		[DataMember(Name = "tapeServiceCredentials")]
		public NetVaultCredentials TapeServiceCredentials { get; set; }
		
		/// <summary>
		/// Gets or sets the maximal size of backup segment in MB.
		/// </summary>
		[DataMember(Name = "segmentMaxMB")]
		public int MaxSegmentSizeMB { get; set; }
		
		/// <summary>
		/// Gets or sets the directory for storing temporary files.
		/// </summary>
		[DataMember(Name = "tempPath")]
		public string TempPath { get; set; }
	}
}

using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Backup.Locations;

namespace Replay.Core.Contracts.Tapes
{
	/// <summary>
	/// A tape device as a backup target.
	/// </summary>
	[Serializable]
	[DataContract(Name = "tapeDeviceLocation", Namespace = GlobalConstants.Namespace)]
	public class TapeDeviceLocation : BackupLocation
	{
		[DataMember(Name = "deviceId")]
		public string DeviceId { get; set; }
	}
}

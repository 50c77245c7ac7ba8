using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.SeedDrive
{
	/// <summary>
	/// Wraps a single volume image id string so it serializes as its own data contract element.
	/// </summary>
	[Serializable]
	[DataContract( Name = "seedDriveVolumeImageId", Namespace = CoreServiceContractVersion.Namespace )]
   	public class SeedDriveVolumeImageId
   	{
		/// <summary>
		/// Gets or sets volume image id
		/// </summary>
        [DataMember(Name = "volumeImageId")]
   	    public string VolumeImageId { get; set; }
   	}
}

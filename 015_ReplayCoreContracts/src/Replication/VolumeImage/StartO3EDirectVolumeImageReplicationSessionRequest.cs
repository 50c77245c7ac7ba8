using System.Runtime.Serialization;

using Replay.Core.Contracts.Replication.Exceptions;

namespace Replay.Core.Contracts.Replication.VolumeImage
{
    /// <summary>
    /// Container for parameters required to start O3E Direct Volume Image replication session.
    /// </summary>
	[System.Runtime.Serialization.DataContractAttribute(Name = "startO3EDirectVolumeImageReplicationSessionRequest", Namespace = CoreServiceContractVersion.Namespace)]
	public class StartO3EDirectVolumeImageReplicationSessionRequest : StartVolumeImageReplicationSessionRequest
	{
	}
}

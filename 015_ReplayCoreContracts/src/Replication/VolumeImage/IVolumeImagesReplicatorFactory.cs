namespace Replay.Core.Contracts.Replication.VolumeImage
{
	/// <summary>
	/// Interface implemented by volume images replicator factories
	/// </summary>
	public interface IVolumeImagesReplicatorFactory
	{
		/// <summary>
		/// Builds one replicator per request.
		/// </summary>
		IVolumeImagesReplicator Create(VolumeImageReplicatorRequest request);
	}
}

/*
 * Creates a volume image sender from a VolumeImageSenderRequest.
 */
namespace Replay.Core.Contracts.Replication.VolumeImage
{
	public interface IVolumeImageSenderFactory
	{
		IVolumeImageSender Create(VolumeImageSenderRequest request);
	}
}

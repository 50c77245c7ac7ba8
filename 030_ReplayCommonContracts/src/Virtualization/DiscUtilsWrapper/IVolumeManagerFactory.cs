/*
 * Builds an IVolumeManager for one given virtual disk.
 */
namespace Replay.Common.Contracts.Virtualization.DiscUtilsWrapper
{
    public interface IVolumeManagerFactory
    {
        IVolumeManager CreateVolumeManager(IVirtualDisk virtualDisk);
    }
}

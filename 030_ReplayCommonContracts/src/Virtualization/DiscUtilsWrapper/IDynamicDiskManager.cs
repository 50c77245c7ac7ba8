/*
 * Decides whether a given virtual disk is a dynamic disk.
 */
namespace Replay.Common.Contracts.Virtualization.DiscUtilsWrapper
{
    public interface IDynamicDiskManager
    {
        bool IsDynamicDisk(IVirtualDisk virtualDisk);
    }
}

/*
 * Produces IDynamicDiskManager instances through a parameterless Create call.
 */
namespace Replay.Common.Contracts.Virtualization.DiscUtilsWrapper
{
    public interface IDynamicDiskManagerFactory
    {
        IDynamicDiskManager Create();
    }
}

/*
 * Mount states that a dedupe file system reports or can be switched to with SetMode.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    public enum FileSystemMountMode
    {
        Unknown = 0,
        ReadOnly = 2,
        ReadWrite = 3,
    }
}

/*
 * Status codes that a dedupe volume manager reports for its initialization, where zero means
 * success.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    public enum DvmInitializationErrorCode : uint
    {
        Success = 0,
        NoFreeMemory = 32,
        NoFreeSpace = 112,
        FipsInitFailed = 0xFFFFFFFFu,
    }
}

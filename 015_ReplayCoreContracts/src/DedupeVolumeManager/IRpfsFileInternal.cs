/*
 * Adds reference counting to a file. IncrementRefCount and DecrementRefCount return an int, and
 * Cleanup is a separate call.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    public interface IRpfsFileInternal : IRpfsFile
    {
        int RefCount { get; }
        void Cleanup();
        int IncrementRefCount();
        int DecrementRefCount();
    }
}

/*
 * Callback type that receives the native volume and the caller's state object when an operation
 * completes.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    public unsafe delegate void OperationCompletionCallback(INativeDedupeVolume volume, object state);
}

/*
 * Four processing states of a deferred-delete queue entry, numbered 0 to 3 in declaration order.
 */
namespace Replay.Core.Contracts.DeferredDelete
{
    public enum DeleteQueueProcessingState
    {
        Pending,
        Processing,
        Deleting,
        Deleted
    }
}

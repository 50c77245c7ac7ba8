/*
 * Builds a locking policy from a maximum concurrent operation count and one lockable.
 */
namespace Replay.Common.O3E.Phantom.Contracts.Internal.LockingPolicy
{
    public interface ILockingPolicyFactory
    {
        ILockingPolicy Create(uint maxConcurrentOperations, ILockable lockable);
    }
}

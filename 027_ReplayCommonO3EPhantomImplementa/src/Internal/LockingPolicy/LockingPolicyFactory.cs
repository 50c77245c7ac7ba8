/*
 * Always builds a session-level policy, so every lock goes through the lockable given here,
 * whatever Lock later receives.
 */
using Replay.Common.O3E.Phantom.Contracts.Internal.LockingPolicy;

namespace Replay.Common.O3E.Phantom.Implementation.Internal.LockingPolicy
{
    public class LockingPolicyFactory : ILockingPolicyFactory
    {
        public ILockingPolicy Create(uint maxConcurrentOperations, ILockable lockable)
        {
            return new SessionLevelLockingPolicy(maxConcurrentOperations, lockable);
        }
    }
}

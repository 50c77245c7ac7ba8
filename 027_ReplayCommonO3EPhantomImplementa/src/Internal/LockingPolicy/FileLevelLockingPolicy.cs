/*
 * Uses the base policy unchanged, so each lockable passed to Lock gets its own semaphore.
 */
namespace Replay.Common.O3E.Phantom.Implementation.Internal.LockingPolicy
{
    internal class FileLevelLockingPolicy : LockingPolicyBase
    {
        public FileLevelLockingPolicy(uint maximumAllowedConcurrentOperations) : base(maximumAllowedConcurrentOperations)
        {
        }
    }
}

/*
 * Lock policy that ignores the lockable passed to Lock and always locks the session lockable given
 * at construction. As a result, at most the configured number of operations run at once across the
 * whole session, not per item.
 */
using System;
using Replay.Common.O3E.Phantom.Contracts.Internal.LockingPolicy;

namespace Replay.Common.O3E.Phantom.Implementation.Internal.LockingPolicy
{
    internal class SessionLevelLockingPolicy : LockingPolicyBase
    {
        private readonly ILockable _lockableSession;

        public SessionLevelLockingPolicy(uint maximumAllowedConcurrentOperations, ILockable lockableSession) : base(maximumAllowedConcurrentOperations)
        {
            _lockableSession = lockableSession;
        }

        public override IDisposable Lock(ILockable lockable)
        {
            InitializeLockableIfNeeded(_lockableSession);

            return DoLock(_lockableSession);
        }
    }
}

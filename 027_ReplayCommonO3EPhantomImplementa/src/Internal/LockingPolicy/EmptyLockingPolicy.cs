/*
 * Lock policy that does no locking and returns null, which a using statement accepts.
 */
using System;
using Replay.Common.O3E.Phantom.Contracts.Internal.LockingPolicy;

namespace Replay.Common.O3E.Phantom.Implementation.Internal.LockingPolicy
{
    public class EmptyLockingPolicy : ILockingPolicy
    {
        public IDisposable Lock(ILockable lockable)
        {
            return null;
        }
    }
}

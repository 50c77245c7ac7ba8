/*
 * Applies a lock to an ILockable and returns an IDisposable for it.
 */
namespace Replay.Common.O3E.Phantom.Contracts.Internal.LockingPolicy
{
    using System;

    public interface ILockingPolicy
    {
        IDisposable Lock(ILockable lockable);
    }
}

/*
 * A disposable object exposing a settable SemaphoreSlim as its lock.
 */
namespace Replay.Common.O3E.Phantom.Contracts.Internal.LockingPolicy
{
    using System;
    using System.Threading;

    public interface ILockable : IDisposable
    {
        SemaphoreSlim Lock { get; set; }
    }
}

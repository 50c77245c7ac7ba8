/*
 * Each Lock method returns an IDisposable, which lets a caller scope the lock with a using block.
 */
using System;

namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    public interface IO3EOperationLocker
    {
        IDisposable LockForReplication();
        IDisposable LockForReadOrWrite();
        IDisposable LockForO3EOperation();
        IDisposable LockForExclusiveOperation();
        Boolean IsLockedForAnyOperation();
    }
}

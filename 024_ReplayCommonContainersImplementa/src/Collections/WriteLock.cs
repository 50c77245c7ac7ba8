using System;
using System.Threading;

namespace Replay.Common.Containers.Implementation.Collections
{
    /// <summary>
    /// Holds a write lock from construction until Dispose; use it in a using block.
    /// </summary>
    internal sealed class WriteLock : IDisposable
    {
        private readonly ReaderWriterLockSlim _readerWriterLock;

        public WriteLock(ReaderWriterLockSlim readerWriterLock)
        {
            readerWriterLock.EnterWriteLock();
            _readerWriterLock = readerWriterLock;
        }

        public void Dispose()
        {
            _readerWriterLock.ExitWriteLock();
        }
    }
}

/*
 * Holds a read lock on the given ReaderWriterLockSlim from construction until Dispose, so a using
 * block scopes one shared read.
 */
using System;
using System.Threading;

namespace Replay.Common.Containers.Implementation.Collections {
  internal sealed class ReadLock : IDisposable {
    private readonly ReaderWriterLockSlim _readerWriterLock;

    public ReadLock(ReaderWriterLockSlim readerWriterLock) {
      readerWriterLock.EnterReadLock(); // waits here if write lock is held
      _readerWriterLock = readerWriterLock;
    }

    public void Dispose() { _readerWriterLock.ExitReadLock(); }
  }
}

/*
 * Keeps queue items in an in-memory ConcurrentQueue and mirrors them into storage laid out as a
 * versioned header followed by fixed-size item records. The header's Head and Tail are byte
 * offsets. Enqueue writes the item at Tail at once and advances Tail, while dequeues only advance
 * Head in memory. Neither offset reaches storage until Commit writes the header and flushes, so on
 * reopening the constructor reloads only the records between the last committed Head and Tail.
 * _lockObj guards every header change.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Threading;
using Replay.Common.Containers.Contracts.Collections;

namespace Replay.Common.Containers.Implementation.Collections {
  public class PersistentQueue<T> : IPersistentQueue<T> {
    private readonly int _headerSize;
    private readonly ConcurrentQueue<T> _queue;
    private readonly int _itemSize;
    private readonly object _lockObj = new object();
    private PersistentQueueHeaderWithVersion _header;
    private IPersistentQueueStorage _storage;

    private volatile bool _disposed;

    /// <summary>Default constructor.</summary>
    /// <param name="storage">Persistent queue storage.</param>
    /// <param name="queueVersion">Queue items structure version.</param>
    public PersistentQueue(IPersistentQueueStorage storage, Version queueVersion) {
      _storage = storage;

      // Runs before the header is read, so the storage can convert an older layout first. Storage
      // without the expected signature is treated as version 1.0.
      CheckStorageVersion();

      _headerSize = Marshal.SizeOf(typeof(PersistentQueueHeaderWithVersion));
      _queue = new ConcurrentQueue<T>();
      _itemSize = Marshal.SizeOf(typeof(T));

      if (_storage.Size > _headerSize) {
        // Read header
        _header = _storage.ReadHeader<PersistentQueueHeaderWithVersion>();

        // Check if storage was initialized before
        if (_header.Tail > _storage.Size || 
            ((_header.Tail - _headerSize) % _itemSize) != 0 ||
            _header.Head > _header.Tail ||
            ((_header.Head - _headerSize) % _itemSize) != 0) {
          // A header whose offsets overrun the storage, are out of order or miss an item boundary
          // is dropped, and the queue starts empty. Example with a 16-byte header and 8-byte
          // items: Head 16 and Tail 40 pass and reload three items, but Tail 36 fails because 20
          // is not a multiple of 8.
          _header.Tail = _headerSize;
          _header.Head = _headerSize;
          Commit();
        } else {
          // Load queued items
          var pos = _header.Head;
          while (pos < _header.Tail) {
            var queueItem = _storage.ReadItem<T>(pos);
            _queue.Enqueue(queueItem);
            pos += _itemSize;
          }
        }
      } else {
        // Storage no larger than a header gets a fresh one with Head and Tail at the header size,
        // which marks an empty queue.
        _header = new PersistentQueueHeaderWithVersion(queueVersion);
        Commit();
      }
    }

    private void CheckStorageVersion() {
      var ver = _storage.ReadHeader<PersistQueueVersion>();

      var fromVer = ver.IsCorrectSignature() ? PersistentQueueHeaderWithVersion.IntToVersion(ver.Version) : new Version(1, 0);

      _storage.Convert(fromVer);
    }

    ~PersistentQueue() {
      Dispose(false);
    }

    #region IPersistentQueue<T> Members

    public int Count {
      get {
        lock (_lockObj) {
          // The offsets are in bytes, so the count is their gap divided by the record size: Head
          // 16, Tail 40 and 8-byte items give 3.
          return (_header.Tail - _header.Head) / _itemSize;
        }
      }
    }

    protected IPersistentQueueStorage Storage {
      get { return _storage; }
    }

    protected int Tail {
      // Adding zero through Interlocked reads the offset atomically without taking _lockObj.
      get { return Interlocked.Add(ref _header.Tail, 0); }
    }

    protected int Head {
      get { return Interlocked.Add(ref _header.Head, 0); }
    }

    protected bool Disposed {
      get { return _disposed; }
      private set { _disposed = value; }
    }

    /// <summary>
    ///     Saves queue header changes to the storage.
    /// </summary>
    public void Commit() {
      if (Disposed)
        return;
      lock (_lockObj) {
        _storage.WriteHeader(_header);
        _storage.Flush();
      }
    }

    /// <summary>
    ///     Enqueues new item in the queue.
    /// </summary>
    public virtual void Enqueue(T item) {
      if (Disposed)
        return;
      int pos;
      _queue.Enqueue(item);
      // The slot is reserved under the lock so that concurrent Enqueue calls get distinct
      // positions. The write itself happens outside the lock.
      lock (_lockObj) {
        pos = _header.Tail;
        _header.Tail += _itemSize;
      }
      _storage.WriteItem(item, pos);
    }

    /// <summary>
    ///     Dequeues an item from the queue.
    /// </summary>
    public virtual T Dequeue() {
      T queueItem;
      // Blocks by polling every millisecond until an item is available.
      while (!_queue.TryDequeue(out queueItem))
        Thread.Sleep(1);
      lock (_lockObj) {
        _header.Head += _itemSize;
        // Once the queue drains, both offsets return to just after the header so later items reuse
        // the storage from its start. For example, Head 32 advancing to 40 with Tail 40 resets
        // both to 16.
        if (_header.Head == _header.Tail) {
          _header.Head = _headerSize;
          _header.Tail = _headerSize;
        }
      }
      return queueItem;
    }

    /// <summary>
    ///     Dequeues an item from the queue.
    /// </summary>
    public virtual bool TryDequeue(out T result) {
      if (_queue.TryDequeue(out result)) {
        lock (_lockObj) {
          _header.Head += _itemSize;
          if (_header.Head == _header.Tail) {
            _header.Head = _headerSize;
            _header.Tail = _headerSize;
          }
        }
        return true;
      }
      return false;
    }

    /// <summary>
    ///     Peeks the next item from the queue without removing it.
    /// </summary>
    public virtual T Peek() {
      T queueItem;
      while (!_queue.TryPeek(out queueItem))
        Thread.Sleep(1);
      return queueItem;
    }

    public virtual bool TryPeek(out T result) {
      return _queue.TryPeek(out result);
    }

    /// <summary>
    ///     Clears the queue, disposes the storage and deletes the used resources.
    /// </summary>
    public void Clear() {
      while (_queue.TryDequeue(out _)) { }
      lock (_lockObj) {
        _header.Tail = _headerSize;
        _header.Head = _headerSize;
      }
      if (Disposed == false)
        _storage.Prune();
    }

    /// <summary>
    ///     Disposes all of the resources used by the queue.
    /// </summary>
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion

    #region IDisposable Members

    protected virtual void Dispose(bool disposing) {
      // Disposed is set first so that Commit and Enqueue become no-ops. Only an explicit Dispose
      // disposes the storage.
      Disposed = true;
      if (disposing && _storage != null) {
        _storage.Dispose();
        _storage = null;
      }
    }

    #endregion
  }
}

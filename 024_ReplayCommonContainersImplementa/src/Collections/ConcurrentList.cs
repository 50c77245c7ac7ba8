/*
 * Wraps a List<T> so that each member runs under one shared ReaderWriterLockSlim. Queries take a
 * read lock through ReadLock, and mutations go through LockForWrite. The lock allows recursion, so
 * a caller can hold LockForRead or LockForWrite in an outer using block and still call members
 * inside it, which turns several calls into one atomic step. Dispose releases the lock object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Replay.Common.Containers.Contracts.Collections;

namespace Replay.Common.Containers.Implementation.Collections
{
  public sealed class ConcurrentList<T> : IConcurrentList<T>
  {
    private readonly List<T> _list;
    private ReaderWriterLockSlim _lock;

    public ConcurrentList() : this(new List<T>())
    {
    }

    public ConcurrentList(int capacity) : this(new List<T>(capacity))
    {
    }
    
    public ConcurrentList(IEnumerable<T> collection) : this(new List<T>(collection))
    {
    }

    private ConcurrentList(List<T> list)
    {
      _list = list;
      // Recursion support lets members re-enter the lock when the caller already holds it through
      // LockForRead or LockForWrite.
      _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
    }

    #region IList<T> Members

    public int Count
    {
      get
      {
        using (LockForRead())
        {
          return _list.Count;
        }
      }
    }

    public bool IsReadOnly
    {
      get { return false; }
    }

    public T this[int index]
    {
      get
      {
        using (LockForRead())
        {
          return _list[index];
        }
      }
      set
      {
        using (LockForWrite())
        {
          _list[index] = value;
        }
      }
    }

    /// <summary>
    /// The read lock is taken on the first MoveNext and held until the enumeration finishes or the
    /// enumerator is disposed, so writers on other threads wait for the whole loop.
    /// </summary>
    public IEnumerator<T> GetEnumerator()
    {
      using (LockForRead())
      {
        foreach (var item in _list)
        {
          yield return item;
        }
      }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    public void Add(T item)
    {
      using (LockForWrite())
      {
        _list.Add(item);
      }
    }

    public void Clear()
    {
      using (LockForWrite())
      {
        _list.Clear();
      }
    }

    public bool Contains(T item)
    {
      using (LockForRead())
      {
        return _list.Contains(item);
      }
    }

    public void CopyTo(T[] array, int arrayIndex)
    {
      using (LockForRead())
      {
        _list.CopyTo(array, arrayIndex);
      }
    }

    public bool Remove(T item)
    {
      using (LockForWrite())
      {
        return _list.Remove(item);
      }
    }

    /// <summary>
    /// Finds the first element equal to item under the list's default equality and overwrites it
    /// with item. If nothing matches, nothing happens. This lets an item whose equality covers only
    /// part of its data replace the stored copy.
    /// </summary>
    public void UpdateExistingItem(T item)
    {
      using (LockForWrite())
      {
        var idx = _list.IndexOf(item);
        if (idx < 0)
        {
          return;
        }
        _list[idx] = item;
      }
    }

    /// <summary>
    /// Returns the new List built by List.FindAll, so the result can still be read after the lock
    /// is released.
    /// </summary>
    public ICollection<T> FindAll(Predicate<T> match)
    {
      using (LockForRead())
      {
        return _list.FindAll(match);
      }
    }

    public int IndexOf(T item)
    {
      using (LockForRead())
      {
        return _list.IndexOf(item);
      }
    }

    public void Insert(int index, T item)
    {
      using (LockForWrite())
      {
        _list.Insert(index, item);
      }
    }

    public void RemoveAt(int index)
    {
      using (LockForWrite())
      {
        _list.RemoveAt(index);
      }
    }

    #endregion

    public void Dispose()
    {
      if (_lock != null)
      {
        _lock.Dispose();
        _lock = null;
      }
    }

    #region Locking Methods

    // Use this to guard the collection in a using statement for multiple atomic operations
    public IDisposable LockForRead()
    {
      return new ReadLock(_lock);
    }

    // Use this to guard the collection in a using statement for multiple atomic operations
    public IDisposable LockForWrite()
    {
      return new WriteLock(_lock);
    }

    #endregion
  }
}

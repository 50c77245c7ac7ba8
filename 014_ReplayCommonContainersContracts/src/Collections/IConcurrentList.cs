using System;
using System.Collections.Generic;

namespace Replay.Common.Containers.Contracts.Collections
{
	/// <summary>
	/// Thread-safe list; the lock handles guard several calls as one atomic step.
	/// </summary>
	public interface IConcurrentList<T> : IList<T>, IDisposable
	{
		void UpdateExistingItem(T item);
		ICollection<T> FindAll(Predicate<T> match);
		IDisposable LockForRead();
		IDisposable LockForWrite();
	}
}

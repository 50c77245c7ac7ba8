using System;
using System.Collections.Generic;

namespace Replay.Common.Containers.Contracts.Collections
{
	/// <summary>
	/// Thread-safe sorted set; the lock handles guard several calls as one atomic step.
	/// </summary>
	public interface IConcurrentSortedSet<T> : ISet<T>, IDisposable
	{
		IDisposable LockForRead();
		IDisposable LockForWrite();
	}
}

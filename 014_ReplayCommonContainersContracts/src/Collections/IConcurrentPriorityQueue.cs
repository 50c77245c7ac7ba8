/*
 * Producer/consumer collection that pairs values with int priorities; values can move between
 * priority levels, and read or write locks are held until the returned disposable is disposed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Replay.Common.Containers.Contracts.Collections
{
	public interface IConcurrentPriorityQueue<TPriority, TValue> : IProducerConsumerCollection<KeyValuePair<int, TValue>>, IDisposable
	{
		int MinPriority { get; }
		int MaxPriority { get; }

		void MoveUp(TValue value);
		void MoveDown(TValue value);
		void MoveToTop(TValue value);
		void MoveToBottom(TValue value);
		IDisposable LockForRead();
		IDisposable LockForWrite();
	}
}

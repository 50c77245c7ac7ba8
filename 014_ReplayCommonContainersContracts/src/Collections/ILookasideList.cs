/*
 * Item pool where Get hands out items and Release returns them for reuse.
 */
using System;

namespace Replay.Common.Containers.Contracts.Collections
{
	public interface ILookasideList<T> : IDisposable
	{
		T Get();
		void Release(T item);
		void ClearAndThrowIfLeaks();
		void Clear();
	}
}

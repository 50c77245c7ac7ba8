/*
 * Disposable queue that adds a Commit operation to the base queue contract.
 */
using System;

namespace Replay.Common.Containers.Contracts.Collections
{
    public interface IPersistentQueue<T> : IQueue<T>, IDisposable
    {
		void Commit();
    }
}

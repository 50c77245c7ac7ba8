/*
 * Backing store for a persistent queue: one typed header plus typed items addressed by integer
 * position, with flush, prune and version conversion.
 */
using System;

namespace Replay.Common.Containers.Contracts.Collections
{
	public interface IPersistentQueueStorage : IDisposable
	{
		int Size { get; }

		THeader ReadHeader<THeader>();
		void WriteHeader<THeader>(THeader header);

		void WriteItem<TItem>(TItem item, int position);
		TItem ReadItem<TItem>(int position);

		void Flush();

		void Prune();

		void Convert(Version fromVersion);
	}
}

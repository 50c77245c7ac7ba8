/*
 * Extends the snapshot reader with matching Write overloads and a Flush, still disposable.
 */
using System;
using Replay.Common.Containers.Contracts.Buffers;

namespace Replay.Core.Contracts.O3E.Phantom
{
	public interface IO3EVolumeSnapshotReaderWriter : IO3EVolumeSnapshotReader, IDisposable
	{
		void Write(IBuffer buffer, ulong offset, ulong length);
		void Write(IBuffer<byte> buffer, ulong offset, ulong length);
		void Flush();
	}
}

/*
 * Declares disposable read access to a snapshot: untyped or byte-buffer reads at an offset and
 * length, plus the allocated block bitmap and the maximum block offset.
 */
using System;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;

namespace Replay.Core.Contracts.O3E.Phantom
{
	public interface IO3EVolumeSnapshotReader : IDisposable
	{
		void Read(IBuffer buffer, ulong offset, ulong length);
		void Read(IBuffer<byte> buffer, ulong offset, ulong length);

		IBitmap GetAllocatedBlocks();
		ulong GetMaxBlockOffset();
	}
}

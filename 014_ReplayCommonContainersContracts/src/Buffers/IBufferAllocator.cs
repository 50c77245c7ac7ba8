/*
 * Lookaside pool of generic buffers that share one size, with counts of the buffers currently
 * outstanding and their peak.
 */
using Replay.Common.Containers.Contracts.Collections;

namespace Replay.Common.Containers.Contracts.Buffers
{
	public interface IBufferAllocator<T> : ILookasideList<IBuffer<T>> where T : struct
	{
		uint BufferSize { get; }
		ulong AllocatedBuffersOutstanding { get; }
		ulong MaxAllocatedBuffersOutstanding { get; }
	}
}

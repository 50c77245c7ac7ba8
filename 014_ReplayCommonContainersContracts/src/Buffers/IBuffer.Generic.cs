/*
 * Disposable view of a slice of a struct array, given by its start offset and length.
 */
using System;

namespace Replay.Common.Containers.Contracts.Buffers
{
	public interface IBuffer<out T> : IDisposable where T : struct
	{
		T[] Block { get; }
		uint StartingOffset { get; }
		uint Length { get; }
	}
}

/*
 * Disposable buffer exposed as a raw pointer address plus its size.
 */
using System;
// ReSharper disable ParameterTypeCanBeEnumerable.Global

namespace Replay.Common.Containers.Contracts.Buffers
{
	public interface IBuffer : IDisposable
	{
		IntPtr Ptr { get; }
		int Size { get; }
	}
}

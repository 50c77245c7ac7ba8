/*
 * Disposable memory block exposed as an IntPtr, an unsafe byte pointer, and a size.
 */
using System;

namespace Replay.Common.Containers.Contracts.Memory
{
	public interface IBuffer : IDisposable
	{
		IntPtr Ptr { get; }
		unsafe byte* BytePtr { get; }
		uint Size { get; }
	}
}

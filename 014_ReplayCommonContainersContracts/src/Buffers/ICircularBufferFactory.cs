/*
 * Builds circular buffers for a file and a maximum size, optionally with a release callback.
 */
using System;

namespace Replay.Common.Containers.Contracts.Buffers
{
	public interface ICircularBufferFactory
	{
		ICircularBuffer Create(string file, long maxSize);
		ICircularBuffer CreateFileCircularBuffer(Action releaseCallback, string file, long maxSize);
	}
}

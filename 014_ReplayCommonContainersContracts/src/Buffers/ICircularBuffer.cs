using System;
using System.IO;

namespace Replay.Common.Containers.Contracts.Buffers
{
	public interface ICircularBuffer : IDisposable
	{
		/// <summary>
		/// Size is the capacity in bytes and Count the data held, so Count never exceeds Size once
		/// data wraps.
		/// </summary>
		long Size { get; }
		ulong Count { get; }
		long Position { get; }
		/// <summary>
		/// Reference count changed by Retain and Release.
		/// </summary>
		int RefCount { get; }

		/// <summary>
		/// Resizes the buffer to the target size.
		/// Note that this buffer can only grow, attempts to shrink to resize to smaller size will be ignored.
		/// </summary>
		/// <param name="newSize">The target size to which to resize.</param>
		/// <returns>True if the buffer is already large enough or is successfully resized, false if the resize fails
		/// or could not modify the requested size.</returns>
		bool Resize(long newSize);

		/// <summary>
		/// Flushes <see cref="Stream.Position"/> to disk.
		/// </summary>
		void Flush();

		/// <summary>
		/// Packet oriented Read, ignores the current stream position within the circular buffer.
		/// </summary>
		/// <param name="buffer">Buffer to receive the copied bytes.</param>
		/// <param name="count">Count of bytes to be read.</param>
		/// <param name="offset">Index within the circular buffer at which to begin.</param>
		void Read(byte[] buffer, int count, long offset);

		/// <summary>
		/// Packet oriented Write, ignores the current stream position within the circular buffer.
		/// </summary>
		/// <param name="buffer">Buffer to write to the circular buffer.</param>
		/// <param name="count">Count of bytes to be written.</param>
		void Write(byte[] buffer, int count);

		/// <summary>
		/// Packet oriented Write, ignores the current stream position within the circular buffer.
		/// </summary>
		/// <param name="buffer">Buffer to write to the circular buffer.</param>
		/// <param name="count">Count of bytes to be written.</param>
		/// <param name="offset">Index within the circular buffer at which to begin.</param>
		void Write(byte[] buffer, int count, long offset);

		/// <summary>
		/// Packet oriented Write, ignores the current stream position within the circular buffer.
		/// </summary>
		/// <param name="buffer">Buffer to write to the circular buffer.</param>
		/// <param name="offset">Index within the source buffer at which to begin.</param>
		/// <param name="count">Count of bytes to be written.</param>
		void Write(byte[] buffer, int offset, int count);

		/// <summary>
		/// Stream view for sequential reads, unlike the packet methods below that take explicit
		/// offsets.
		/// </summary>
		Stream GetReadStream();

		/// <summary>
		/// Each Retain must be matched by one Release.
		/// </summary>
		void Retain();

		/// <summary>
		/// Release lowers RefCount; releasing more times than retained leaves the count invalid.
		/// </summary>
		void Release();
	}
}

namespace Replay.Common.Containers.Contracts.Memory
{
	/// <summary>
	/// Hands out typed buffers over native memory or pinned arrays, and typed views over other
	/// buffers that share their memory; a buffer comes back through FreeBuffer when its last
	/// sharer is disposed.
	/// </summary>
	public interface IMemoryAllocator
	{
		ITypedBuffer<T> AllocateTypedBuffer<T>(uint elementCount) where T : struct;
		ITypedBuffer<T> AllocateTypedBuffer<T>(T[] array) where T : struct;

		/// <summary>
		/// A view of elementCount elements of T, starting elementOffset elements of T into buffer.
		/// </summary>
		ITypedBuffer<T> TransformBuffer<T>(IBuffer buffer, uint elementOffset, uint elementCount) where T : struct;

		/// <summary>
		/// A view of byteLength bytes read as elements of T, starting byteOffset bytes into buffer.
		/// </summary>
		ITypedBuffer<T> TransformBufferInBytes<T>(IBuffer buffer, uint byteOffset, uint byteLength) where T : struct;

		void FreeBuffer(IBuffer buffer);
	}
}

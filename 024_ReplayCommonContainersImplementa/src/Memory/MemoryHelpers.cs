namespace Replay.Common.Containers.Implementation.Memory
{
    using System;

    using Replay.Common.Containers.Contracts.Memory;

    /// <summary>
    /// Copies and compares raw memory, and guards actions on freshly allocated buffers.
    /// </summary>
    public static class MemoryHelpers
    {
        /// <summary>
        /// Copies count bytes from source to destination; the ranges may overlap.
        /// </summary>
        public static unsafe void MemoryCopy(IntPtr source, IntPtr destination, uint count)
        {
            Buffer.MemoryCopy(source.ToPointer(), destination.ToPointer(), count, count);
        }

        /// <summary>
        /// Copies count bytes between arrays of primitive elements; the offsets are in bytes.
        /// </summary>
        public static void MemoryCopy(Array source, int sourceOffset, Array destination, int destinationOffset, uint count)
        {
            Buffer.BlockCopy(source, sourceOffset, destination, destinationOffset, checked((int)count));
        }

        /// <summary>
        /// Compares count bytes: zero when equal, else the difference of the first bytes that differ.
        /// </summary>
        public static unsafe int MemoryCompare(byte* left, byte* right, uint count)
        {
            for (uint i = 0; i < count; i++)
            {
                if (left[i] != right[i])
                {
                    return left[i] - right[i];
                }
            }

            return 0;
        }

        /// <summary>
        /// Runs the action; when it throws, the buffer is disposed before the exception goes on.
        /// </summary>
        public static void TypedBufferSafeAction(Action action, IBuffer buffer)
        {
            try
            {
                action();
            }
            catch
            {
                buffer.Dispose();
                throw;
            }
        }
    }
}

namespace Replay.Common.Containers.Implementation.Utilities
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Converts a structure to and from its marshaled bytes.
    /// </summary>
    /// <typeparam name="T">The structure type.</typeparam>
    public sealed class StructMarshaler<T>
    {
        public StructMarshaler()
        {
            Size = Marshal.SizeOf(typeof(T));
        }

        /// <summary>
        /// Gets the marshaled size of the structure in bytes.
        /// </summary>
        public int Size { get; private set; }

        public byte[] ToByteArray(T value)
        {
            var bytes = new byte[Size];
            var handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                Marshal.StructureToPtr(value, handle.AddrOfPinnedObject(), false);
            }
            finally
            {
                handle.Free();
            }

            return bytes;
        }

        /// <summary>
        /// Reads the structure from Size bytes of the array, starting at offset.
        /// </summary>
        public T ToStruct(byte[] bytes, int offset)
        {
            if (offset < 0 || offset + Size > bytes.Length)
            {
                throw new ArgumentOutOfRangeException("offset");
            }

            var handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                return (T)Marshal.PtrToStructure(IntPtr.Add(handle.AddrOfPinnedObject(), offset), typeof(T));
            }
            finally
            {
                handle.Free();
            }
        }
    }
}

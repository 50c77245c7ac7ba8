using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Cloud.DRaaS.Common.Contracts.Nas.Internals;
using Replay.Common.Containers.Contracts.Memory;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.Containers.Implementation.Memory;

namespace Cloud.DRaaS.Common.StorageService.Common.Buffers
{
    /// <summary>
    /// Typed view over unmanaged memory holding NasRecordRawMetadata structs laid out back to back,
    /// each ElementSizeStatic bytes wide.
    /// </summary>
    public class NasRecordRawMetadataBuffer : TypedBuffer<NasRecordRawMetadata>
    {
        /// <summary>
        /// Constructs Buffer object from memory pointer.
        /// </summary>
        /// <param name="memoryAllocator">Allocator object.</param>
        /// <param name="memory">Pinned memory pointer.</param>
        /// <param name="elementCount">Elements count.</param>
        /// <param name="callerMemberName">Caller method name.</param>
        /// <param name="callerFilePath">Caller file path.</param>
        /// <param name="callerLineNumber">Caller file line.</param>
        public NasRecordRawMetadataBuffer(
            IMemoryAllocator memoryAllocator,
            IntPtr memory,
            uint elementCount,
            [CallerMemberName] string callerMemberName = "",
            [CallerFilePath] string callerFilePath = "",
            [CallerLineNumber] int callerLineNumber = 0) : base(
            memoryAllocator, memory, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Constructs Buffer object from array to copy.
        /// </summary>
        /// <param name="memoryAllocator">Allocator object.</param>
        /// <param name="array">Array to copy.</param>
        /// <param name="elementCount">Elements count in destination buffer.</param>
        /// <param name="callerMemberName">Caller method name.</param>
        /// <param name="callerFilePath">Caller file path.</param>
        /// <param name="callerLineNumber">Caller file line.</param>
        public NasRecordRawMetadataBuffer(
            IMemoryAllocator memoryAllocator,
            NasRecordRawMetadata[] array,
            uint elementCount,
            [CallerMemberName] string callerMemberName = "",
            [CallerFilePath] string callerFilePath = "",
            [CallerLineNumber] int callerLineNumber = 0) : base(
            memoryAllocator, array, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Constructs Buffer object from Other object.
        /// </summary>
        /// <param name="other">Buffer to copy.</param>
        /// <param name="elementOffset">Element offset in copied buffer.</param>
        /// <param name="elementCount">Element count to copy.</param>
        /// <param name="callerMemberName">Caller method name.</param>
        /// <param name="callerFilePath">Caller file path.</param>
        /// <param name="callerLineNumber">Caller file line.</param>
        public NasRecordRawMetadataBuffer(
            IBuffer other,
            uint elementOffset,
            uint elementCount,
            [CallerMemberName] string callerMemberName = "",
            [CallerFilePath] string callerFilePath = "",
            [CallerLineNumber] int callerLineNumber = 0) : base(
            other, elementOffset, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Get element size.
        /// </summary>
        public static unsafe uint ElementSizeStatic => (uint)sizeof(NasRecordRawMetadata);

        /// <summary>
        /// Gets an object from owned memory.
        /// </summary>
        /// <param name="index">Element index.</param>
        /// <returns>Object from memory.</returns>
        public override NasRecordRawMetadata this[int index]
        {
            // Goes straight to GetValue, so an index outside 0..ElementCount-1 reads past the
            // owned memory instead of throwing.
            get { return GetValue(index); }
            // Same as the getter: no range check, so an out-of-range index writes outside the
            // buffer.
            set { SetValue(value, index); }
        }

        /// <summary>
        /// Copy buffer to array.
        /// </summary>
        /// <returns>Copied array.</returns>
        public override NasRecordRawMetadata[] ToArray()
        {
            // The array length comes from ElementCount, so the copy of Size bytes below has to
            // equal ElementCount times the element size to fill it exactly.
            var array = new NasRecordRawMetadata[(int)ElementCount];
            // Pinning keeps the array from moving while raw bytes are copied into it; the pin is
            // released when the using block ends.
            using (var pin = array.Pin())
            {
                // One bulk byte copy instead of copying elements one at a time; it relies on the
                // struct layout in memory matching the array element layout.
                MemoryHelpers.MemoryCopy(Ptr, pin.Ptr, Size);
                return array;
            }
        }

        /// <summary>
        /// Gets an object from memory without boundary check.
        /// </summary>
        /// <param name="index">Element index.</param>
        /// <returns>Object from memory.</returns>
        private unsafe NasRecordRawMetadata GetValue(int index)
        {
            // Casting to a typed pointer makes index arithmetic step by
            // sizeof(NasRecordRawMetadata) bytes, not by single bytes.
            var ptr = (NasRecordRawMetadata*)Ptr.ToPointer();
            return ptr[index];
        }

        /// <summary>
        /// Puts an object to memory without boundary check.
        /// </summary>
        /// <param name="value">Element to save.</param>
        /// <param name="index">Element index.</param>
        private unsafe void SetValue(NasRecordRawMetadata value, int index)
        {
            var ptr = (NasRecordRawMetadata*)Ptr.ToPointer();
            ptr[index] = value;
        }

        /// <summary>
        /// Gets enumerator.
        /// </summary>
        /// <returns>Enumerator object.</returns>
        public override IEnumerator<NasRecordRawMetadata> GetEnumerator()
        {
            // Each element is read when the enumerator advances, so writes made during enumeration
            // show up in elements not yet reached.
            for (var i = 0; i < ElementCount; i++)
            {
                yield return GetValue(i);
            }
        }
    }
}

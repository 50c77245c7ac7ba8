/*
 * Typed buffer holding NasUglyRecordMetadataDescriptor structs back to back, over a raw pointer, a
 * managed array, or part of another buffer. Each constructor supplies ElementSizeStatic so the
 * base can size the region, and reads and writes reinterpret Ptr as a pointer to the struct.
 */
using System;
using System.Collections.Generic;
using Replay.Common.Containers.Contracts.Memory;
using Cloud.DRaaS.Common.Contracts.Nas.Internals;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.Containers.Implementation.Memory;
// ReSharper disable CoVariantArrayConversion

namespace Cloud.DRaaS.Common.StorageService.Common.Memory
{
    public class NasUglyRecordMetadataDescriptorBuffer : TypedBuffer<NasUglyRecordMetadataDescriptor>
    {
        public NasUglyRecordMetadataDescriptorBuffer(IMemoryAllocator memoryAllocator, IntPtr memory, uint elementCount, string callerMemberName, string callerFilePath, int callerLineNumber) : base(memoryAllocator, memory, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber) { }
        public NasUglyRecordMetadataDescriptorBuffer(IMemoryAllocator memoryAllocator, NasUglyRecordMetadataDescriptor[] array, uint elementCount, string callerMemberName, string callerFilePath, int callerLineNumber) : base(memoryAllocator, array, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber) { }
        public NasUglyRecordMetadataDescriptorBuffer(IBuffer other, uint offset, uint elementCount, string callerMemberName, string callerFilePath, int callerLineNumber) : base(other, offset, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber) { }
        public static unsafe uint ElementSizeStatic => (uint)sizeof(NasUglyRecordMetadataDescriptor);
        /// <summary>
        /// Get and set go straight to memory through GetValue and SetValue, so assigning an element
        /// writes into the underlying memory at once.
        /// </summary>
        public override NasUglyRecordMetadataDescriptor this[int index] { get => GetValue(index); set => SetValue(value, index); }

        public override IEnumerator<NasUglyRecordMetadataDescriptor> GetEnumerator()
        {
            for (var i = 0; i < ElementCount; i++)
                yield return GetValue(i);
        }
        public override NasUglyRecordMetadataDescriptor[] ToArray()
        {
            // The result length is ElementCount; the copy below moves Size bytes from Ptr into the
            // pinned array in one call, which relies on Size matching ElementCount times the
            // element size.
            var result = new NasUglyRecordMetadataDescriptor[ElementCount];
            using (var buffer = result.Pin())
                MemoryHelpers.MemoryCopy(Ptr, buffer.Ptr, Size);
            return result;
        }

        protected override void Dispose(bool disposing) => base.Dispose(disposing);
        /// <summary>
        /// Index i addresses Ptr plus i times ElementSizeStatic; it must lie in 0 to ElementCount -
        /// 1.
        /// </summary>
        private unsafe NasUglyRecordMetadataDescriptor GetValue(int index) => ((NasUglyRecordMetadataDescriptor*)Ptr.ToPointer())[index];
        private unsafe void SetValue(NasUglyRecordMetadataDescriptor value, int index) => ((NasUglyRecordMetadataDescriptor*)Ptr.ToPointer())[index] = value;
    }
}

/*
 * Typed buffer of NasUglyRecordMetadata structs laid out contiguously in memory, built like the
 * other metadata buffers. Constructors hand the base ElementSizeStatic so it can convert element
 * counts into byte sizes, and every element access goes through a cast of Ptr to a struct pointer.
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
  public class NasUglyRecordMetadataBuffer : TypedBuffer<NasUglyRecordMetadata>
    {
    public NasUglyRecordMetadataBuffer(IMemoryAllocator memoryAllocator, IntPtr memory, uint elementCount, string callerMemberName, string callerFilePath, int callerLineNumber) : base(memoryAllocator, memory, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber) { }
    public NasUglyRecordMetadataBuffer(IMemoryAllocator memoryAllocator, NasUglyRecordMetadata[] array, uint elementCount, string callerMemberName, string callerFilePath, int callerLineNumber) : base(memoryAllocator, array, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber) { }
    public NasUglyRecordMetadataBuffer(IBuffer other, uint offset, uint elementCount, string callerMemberName, string callerFilePath, int callerLineNumber) : base(other, offset, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber) { }
    /// <summary>
    /// Computed with sizeof under unsafe code; for example, a 16-byte struct makes 8 elements
    /// occupy 128 bytes.
    /// </summary>
    public static unsafe uint ElementSizeStatic => (uint)sizeof(NasUglyRecordMetadata);
    public override NasUglyRecordMetadata this[int index] { get => GetValue(index); set => SetValue(value, index); }

    public override IEnumerator<NasUglyRecordMetadata> GetEnumerator()
        {
      // Enumeration yields copies of each struct read from memory at the moment it is reached, so
      // writes made during iteration show up in later elements.
      for (var i = 0; i < ElementCount; i++)
        yield return GetValue(i);
    }
    public override NasUglyRecordMetadata[] ToArray()
        {
      var result = new NasUglyRecordMetadata[ElementCount];
      using (var buffer = result.Pin())
        MemoryHelpers.MemoryCopy(Ptr, buffer.Ptr, Size);
      return result;
    }

    protected override void Dispose(bool disposing) => base.Dispose(disposing);
    /// <summary>
    /// Pointer indexing scales by the struct size, so index must stay within 0 to ElementCount - 1.
    /// </summary>
    private unsafe NasUglyRecordMetadata GetValue(int index) => ((NasUglyRecordMetadata*)Ptr.ToPointer())[index];
    private unsafe void SetValue(NasUglyRecordMetadata value, int index) => ((NasUglyRecordMetadata*)Ptr.ToPointer())[index] = value;
  }
}

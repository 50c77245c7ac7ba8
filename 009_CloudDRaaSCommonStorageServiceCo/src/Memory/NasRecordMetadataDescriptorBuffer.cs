/*
 * Typed buffer of NasRecordMetadataDescriptor structs stored back to back in memory. Each
 * constructor passes ElementSizeStatic, the struct's sizeof, to the base, so element counts map to
 * byte sizes; the indexer, the enumerator and ToArray then read Ptr through raw pointer
 * arithmetic.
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
  public class NasRecordMetadataDescriptorBuffer : TypedBuffer<NasRecordMetadataDescriptor>
  {
    public NasRecordMetadataDescriptorBuffer(IMemoryAllocator memoryAllocator, IntPtr memory, uint elementCount, string callerMemberName, string callerFilePath, int callerLineNumber) : base(memoryAllocator, memory, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber) { }
    public NasRecordMetadataDescriptorBuffer(IMemoryAllocator memoryAllocator, NasRecordMetadataDescriptor[] array, uint elementCount, string callerMemberName, string callerFilePath, int callerLineNumber) : base(memoryAllocator, array, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber) { }
    /// <summary>
    /// Views part of another IBuffer, from offset for elementCount elements, instead of taking
    /// memory through an allocator.
    /// </summary>
    public NasRecordMetadataDescriptorBuffer(IBuffer other, uint offset, uint elementCount, string callerMemberName, string callerFilePath, int callerLineNumber) : base(other, offset, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber) { }
    public static unsafe uint ElementSizeStatic => (uint)sizeof(NasRecordMetadataDescriptor);
    public override NasRecordMetadataDescriptor this[int index] { get => GetValue(index); set => SetValue(value, index); }

    public override IEnumerator<NasRecordMetadataDescriptor> GetEnumerator()
    {
      for (var i = 0; i < ElementCount; i++)
        yield return GetValue(i);
    }
    public override NasRecordMetadataDescriptor[] ToArray()
    {
      var result = new NasRecordMetadataDescriptor[ElementCount];
      // Pinning the new array gives the copy a fixed destination; one block copy of Size bytes
      // from Ptr fills it, and the pin ends with the using block.
      using (var buffer = result.Pin())
        MemoryHelpers.MemoryCopy(Ptr, buffer.Ptr, Size);
      return result;
    }

    protected override void Dispose(bool disposing) => base.Dispose(disposing);
    /// <summary>
    /// Index i reads the bytes at Ptr plus i times ElementSizeStatic; callers keep index below
    /// ElementCount because nothing here checks it.
    /// </summary>
    private unsafe NasRecordMetadataDescriptor GetValue(int index) => ((NasRecordMetadataDescriptor*)Ptr.ToPointer())[index];
    private unsafe void SetValue(NasRecordMetadataDescriptor value, int index) => ((NasRecordMetadataDescriptor*)Ptr.ToPointer())[index] = value;
  }
}

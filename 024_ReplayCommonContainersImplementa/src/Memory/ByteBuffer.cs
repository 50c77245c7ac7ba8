namespace Replay.Common.Containers.Implementation.Memory
{
  using System;
  using System.Collections.Generic;

  using Replay.Common.Containers.Contracts.Memory;
  using Replay.Common.Containers.Implementation.Buffers;

  /// <summary>
  /// Typed buffer of bytes.
  /// </summary>
  public class ByteBuffer : TypedBuffer<byte>
  {
    public static uint ElementSizeStatic { get { return sizeof(byte); } }

    public ByteBuffer(
      IMemoryAllocator memoryAllocator, IntPtr memory, uint elementCount,
      string callerMemberName, string callerFilePath, int callerLineNumber)
      : base(memoryAllocator, memory, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
    {
    }

    public ByteBuffer(
      IMemoryAllocator memoryAllocator, byte[ ] array, uint elementCount,
      string callerMemberName, string callerFilePath, int callerLineNumber)
      : base(memoryAllocator, array, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
    {
    }

    public ByteBuffer(
      IBuffer other, uint offset, uint elementCount,
      string callerMemberName, string callerFilePath, int callerLineNumber)
      : base(other, offset, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
    {
    }

    public override byte this[int index]
    {
      get { return GetValue(index); }
      set { SetValue(value, index); }
    }

    public override IEnumerator<byte> GetEnumerator()
    {
      for (var i = 0; i < ElementCount; i++)
      {
        yield return GetValue(i);
      }
    }

    public override byte[ ] ToArray()
    {
      var array = new byte[ElementCount];
      using (var pin = array.Pin())
      {
        MemoryHelpers.MemoryCopy(Ptr, pin.Ptr, Size);
      }

      return array;
    }

    private unsafe byte GetValue(int index)
    {
      return ((byte*)Ptr.ToPointer())[index];
    }

    private unsafe void SetValue(byte value, int index)
    {
      ((byte*)Ptr.ToPointer())[index] = value;
    }
  }
}

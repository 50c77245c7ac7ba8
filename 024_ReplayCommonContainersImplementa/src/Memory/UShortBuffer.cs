namespace Replay.Common.Containers.Implementation.Memory
{
  using System;
  using System.Collections.Generic;

  using Replay.Common.Containers.Contracts.Memory;
  using Replay.Common.Containers.Implementation.Buffers;

  /// <summary>
  /// UShortBuffer.
  /// </summary>
  public class UShortBuffer : TypedBuffer<ushort>
  {
    /// <summary>
    /// Buffer element's size.
    /// </summary>
    public static uint ElementSizeStatic { get { return sizeof(ushort); } }

    /// <summary>
    /// Initializes a new instance of the <see cref="UShortBuffer"/> class.
    /// </summary>
    /// <param name="memoryAllocator">Memory allocator instance.</param>
    /// <param name="memory">Pointer to memory buffer.</param>
    /// <param name="elementCount">Number of elements in buffer.</param>
    /// <param name="callerMemberName">Name of method which called constructor.</param>
    /// <param name="callerFilePath">Name of file containing method which called constructor.</param>
    /// <param name="callerLineNumber">Line of method code which called constructor.</param>
    public UShortBuffer(
      IMemoryAllocator memoryAllocator, IntPtr memory, uint elementCount, string callerMemberName,
      string callerFilePath, int callerLineNumber)
      : base(memoryAllocator, memory, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="UShortBuffer"/> class.
    /// </summary>
    /// <param name="memoryAllocator">Memory allocator instance.</param>
    /// <param name="array">Pointer to typed array.</param>
    /// <param name="elementCount">The number of elements in buffer.</param>
    /// <param name="callerMemberName">Name of method which called constructor.</param>
    /// <param name="callerFilePath">Name of file containing method which called constructor.</param>
    /// <param name="callerLineNumber">Line of method code which called constructor.</param>
    public UShortBuffer(
      IMemoryAllocator memoryAllocator, ushort[ ] array, uint elementCount, string callerMemberName,
      string callerFilePath, int callerLineNumber)
      : base(memoryAllocator, array, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="UShortBuffer"/> class.
    /// </summary>
    /// <param name="other">Another buffer this buffer is created from.</param>
    /// <param name="offset">Start element offset in another buffer.</param>
    /// <param name="elementCount">The number of elements in buffer.</param>
    /// <param name="callerMemberName">Name of method which called constructor.</param>
    /// <param name="callerFilePath">Name of file containing method which called constructor.</param>
    /// <param name="callerLineNumber">Line of method code which called constructor.</param>
    public UShortBuffer(
      IBuffer other, uint offset, uint elementCount, string callerMemberName, string callerFilePath, int callerLineNumber)
      : base(other, offset, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
    {
    }

    /// <summary>
    /// Indexer.
    /// </summary>
    /// <param name="index">Index of element.</param>
    /// <returns>Value of element.</returns>
    public override ushort this[int index]
    {
      get { return GetValue(index); }
      set { SetValue(value, index); }
    }

    /// <summary>
    /// Get enumerator.
    /// </summary>
    /// <returns>Enumerator.</returns>
    public override IEnumerator<ushort> GetEnumerator()
    {
      // ElementCount is re-evaluated each iteration, so it becomes zero once the buffer has been
      // released.
      for (var i = 0; i < ElementCount; i++)
      {
        yield return GetValue(i);
      }
    }

    /// <summary>
    /// Convert to array.
    /// </summary>
    /// <returns>Buffer converted to array.</returns>
    public override ushort[ ] ToArray()
    {
      var array = new ushort[ElementCount];
      // Pins the result array so Size bytes can be block-copied from native memory.
      using (var pin = array.Pin())
      {
        MemoryHelpers.MemoryCopy(Ptr, pin.Ptr, Size);
      }

      return array;
    }

    /// <summary>
    /// The index is not checked. Callers must keep it in the range 0 to ElementCount - 1.
    /// </summary>
    private unsafe ushort GetValue(int index)
    {
      return *((ushort*)Ptr.ToPointer() + index);
    }

    /// <summary>
    /// An unchecked write. An out-of-range index writes outside this buffer.
    /// </summary>
    private unsafe void SetValue(ushort value, int index)
    {
      *((ushort*)Ptr.ToPointer() + index) = value;
    }
  }
}

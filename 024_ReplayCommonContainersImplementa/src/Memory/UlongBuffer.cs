namespace Replay.Common.Containers.Implementation.Memory
{
  using System;
  using System.Collections.Generic;

  using Replay.Common.Containers.Contracts.Memory;
  using Replay.Common.Containers.Implementation.Buffers;

  /// <summary>
  /// UlongBuffer.
  /// </summary>
  public class UlongBuffer : TypedBuffer<ulong>
  {
    /// <summary>
    /// Buffer element's size.
    /// </summary>
    public static uint ElementSizeStatic { get { return sizeof(ulong); } }

    /// <summary>
    /// Initializes a new instance of the <see cref="UlongBuffer"/> class.
    /// </summary>
    /// <param name="memoryAllocator">Memory allocator instance.</param>
    /// <param name="memory">Pointer to memory buffer.</param>
    /// <param name="elementCount">Number of elements in buffer.</param>
    /// <param name="callerMemberName">Name of method which called constructor.</param>
    /// <param name="callerFilePath">Name of file containing method which called constructor.</param>
    /// <param name="callerLineNumber">Line of method code which called constructor.</param>
    public UlongBuffer(
      IMemoryAllocator memoryAllocator, IntPtr memory, uint elementCount,
      string callerMemberName, string callerFilePath, int callerLineNumber)
      : base(memoryAllocator, memory, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="UlongBuffer"/> class.
    /// </summary>
    /// <param name="memoryAllocator">Memory allocator instance.</param>
    /// <param name="array">Pointer to typed array.</param>
    /// <param name="elementCount">The number of elements in buffer.</param>
    /// <param name="callerMemberName">Name of method which called constructor.</param>
    /// <param name="callerFilePath">Name of file containing method which called constructor.</param>
    /// <param name="callerLineNumber">Line of method code which called constructor.</param>
    public UlongBuffer(
      IMemoryAllocator memoryAllocator, ulong[ ] array, uint elementCount,
      string callerMemberName, string callerFilePath, int callerLineNumber)
      : base(memoryAllocator, array, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="UlongBuffer"/> class.
    /// </summary>
    /// <param name="other">Another buffer this buffer is created from.</param>
    /// <param name="offset">Start element offset in another buffer.</param>
    /// <param name="elementCount">The number of elements in buffer.</param>
    /// <param name="callerMemberName">Name of method which called constructor.</param>
    /// <param name="callerFilePath">Name of file containing method which called constructor.</param>
    /// <param name="callerLineNumber">Line of method code which called constructor.</param>
    public UlongBuffer(
      IBuffer other, uint offset, uint elementCount, string callerMemberName,
      string callerFilePath, int callerLineNumber)
      : base(other, offset, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
    {
    }

    /// <summary>
    /// Indexer.
    /// </summary>
    /// <param name="index">Index of element.</param>
    /// <returns>Value of element.</returns>
    public override ulong this[int index]
    {
      get { return GetValue(index); }
      set { SetValue(value, index); }
    }

    /// <summary>
    /// Get enumerator.
    /// </summary>
    /// <returns>Enumerator.</returns>
    public override IEnumerator<ulong> GetEnumerator()
    {
      // ElementCount is re-read on each step, so disposing during enumeration ends the loop
      // because the count becomes zero.
      for (var i = 0; i < ElementCount; i++)
      {
        yield return GetValue(i);
      }
    }

    /// <summary>
    /// Convert to array.
    /// </summary>
    /// <returns>Buffer converted to array.</returns>
    public override ulong[ ] ToArray()
    {
      var array = new ulong[ElementCount];
      // The managed array is pinned only for the duration of the raw copy of Size bytes from this
      // buffer.
      using (var pin = array.Pin())
      {
        MemoryHelpers.MemoryCopy(Ptr, pin.Ptr, Size);
      }

      return array;
    }

    private unsafe ulong GetValue(int index)
    {
      // There is no bounds check. The index must be below ElementCount, or the read goes outside
      // the buffer.
      return ((ulong*)Ptr.ToPointer())[index];
    }

    /// <summary>
    /// There is no bounds check. Writing at an index of ElementCount or above corrupts memory past
    /// the buffer.
    /// </summary>
    private unsafe void SetValue(ulong value, int index)
    {
      ((ulong*)Ptr.ToPointer())[index] = value;
    }

    /// <summary>
    /// <see cref="TypedBuffer{TType}" />
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Adds nothing beyond the base release logic.
      base.Dispose(disposing);
    }
  }
}

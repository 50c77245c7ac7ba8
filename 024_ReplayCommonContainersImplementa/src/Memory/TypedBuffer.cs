namespace Replay.Common.Containers.Implementation.Memory
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Globalization;
  using System.Runtime.InteropServices;

  using Replay.Common.Containers.Contracts.Memory;
  using Replay.Logging;

  /// <summary>
  /// Implements <see cref="ITypedBuffer{TType}" /> interface which describes typed memory buffer.
  /// </summary>
  /// <typeparam name="TType">Generic data type of elements in buffer.</typeparam>
  public abstract class TypedBuffer<TType> : ITypedBuffer<TType>, IBufferInternal
    where TType : struct
  {
    private static readonly ILogger Logger = LoggerFactory.Instance.GetCurrentClassLogger();
    #region Fields
    private readonly IMemoryAllocator _memoryAllocator;  ///< Memory allocator instance.
    private readonly StackTrace _allocationStackTrace;
    private readonly ReferenceCount _referenceCount;    ///< Buffer reference counter.
    private readonly bool _instanceCreated;
    private readonly string _callerMemberName;
    private readonly string _callerFilePath;
    private readonly int _callerLineNumber;

    private Memory _memory;                              ///< Pair of buffer start offset and buffer size.
    private GCHandle _pinnedArray;                      ///< Pointer to array when buffer is pinning string or array.
    private uint _size;                                 ///< Buffer size in bytes.
    private uint _elementSize;                          ///< Element size in bytes.
    private bool _disposed;
    #endregion

    #region Ctor

    /// <summary>
    /// Initializes a new instance of the <see cref="TypedBuffer{TType}" /> class.
    /// </summary>
    /// <param name="memoryAllocator">Memory allocator instance.</param>
    /// <param name="memory">Pointer to memory buffer.</param>
    /// <param name="elementCount">Number of elements in buffer.</param>
    /// <param name="elementSize">Size of element in bytes.</param>
    /// <param name="callerMemberName">Name of method which called constructor.</param>
    /// <param name="callerFilePath">Name of file containing method which called constructor.</param>
    /// <param name="callerLineNumber">Line of method code which called constructor.</param>
    protected TypedBuffer(
      IMemoryAllocator memoryAllocator, IntPtr memory, uint elementCount, uint elementSize,
      string callerMemberName, string callerFilePath, int callerLineNumber)
    {
      _memoryAllocator = memoryAllocator;

      // Offset starts at zero and length equals the byte size, so a buffer over raw memory covers
      // exactly elementCount * elementSize bytes. The product is computed in uint and wraps
      // silently if it exceeds uint range.
      _memory = new Memory(memory, 0, (int)(elementCount * elementSize));
      _size = elementCount * elementSize;
      _elementSize = elementSize;
      // A fresh buffer owns a new counter that starts at one. Slices made from this buffer share
      // and increment the same counter.
      _referenceCount = new ReferenceCount();
      _referenceCount.Increment();

      _callerFilePath = callerFilePath;
      _callerLineNumber = callerLineNumber;
      _callerMemberName = callerMemberName;

      // Set last, so a finalizer running on an instance whose constructor threw reports a failed
      // instantiation instead of a leak.
      _instanceCreated = true;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TypedBuffer{TType}" /> class.
    /// </summary>
    /// <param name="memoryAllocator">Memory allocator instance.</param>
    /// <param name="array">Pointer to typed array.</param>
    /// <param name="elementCount">The number of elements in buffer.</param>
    /// <param name="elementSize">Size of element in bytes.</param>
    /// <param name="callerMemberName">Name of method which called constructor.</param>
    /// <param name="callerFilePath">Name of file containing method which called constructor.</param>
    /// <param name="callerLineNumber">Line of method code which called constructor.</param>
    protected TypedBuffer(
      IMemoryAllocator memoryAllocator, TType[ ] array, uint elementCount, uint elementSize,
      string callerMemberName, string callerFilePath, int callerLineNumber)
    {
      _memoryAllocator = memoryAllocator;

      // The array is pinned before the memory pair is built, so the address stays valid until the
      // handle is freed in Dispose.
      _memory = new Memory(PinArray(array), 0, (int)(elementCount * elementSize));
      _size = elementCount * elementSize;
      _elementSize = elementSize;
      _referenceCount = new ReferenceCount();
      _referenceCount.Increment();

      _callerFilePath = callerFilePath;
      _callerLineNumber = callerLineNumber;
      _callerMemberName = callerMemberName;

      _instanceCreated = true;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TypedBuffer{TType}" /> class.
    /// </summary>
    /// <param name="other">Another buffer this buffer is created from.</param>
    /// <param name="elementOffset">Start element offset in another buffer.</param>
    /// <param name="elementCount">The number of elements in buffer.</param>
    /// <param name="elementSize">Size of element in bytes.</param>
    /// <param name="callerMemberName">Name of method which called constructor.</param>
    /// <param name="callerFilePath">Name of file containing method which called constructor.</param>
    /// <param name="callerLineNumber">Line of method code which called constructor.</param>
    protected TypedBuffer(
      IBuffer other, uint elementOffset, uint elementCount, uint elementSize,
      string callerMemberName, string callerFilePath, int callerLineNumber)
    {
      // The check is done in element units scaled to bytes. For example, an offset of 2 and a
      // count of 3 with 8-byte elements needs at least 40 bytes in the source.
      if (other.Size < (elementOffset + elementCount) * elementSize)
      {
        throw new InvalidOperationException("Buffer size is less then requested size to transform.");
      }

      // ReSharper disable once SuspiciousTypeConversion.Global, walk around for untestable code
      var source = (IBufferInternal)other;

      _memoryAllocator = source.Allocator;
      _size = elementCount * elementSize;
      _elementSize = elementSize;

      _callerFilePath = callerFilePath;
      _callerLineNumber = callerLineNumber;
      _callerMemberName = callerMemberName;

      var offset = elementOffset * elementSize;
      // The slice keeps the source origin and adds its byte offset. For example, a source offset
      // of 16 plus element offset 2 times 8 bytes gives 32. The length is copied from the source
      // unchanged, while _size holds the slice's own byte count.
      _memory = new Memory(source.Memory.Origin, (int)(source.Memory.Offset + offset), source.Memory.Length);

      // The slice shares the source counter, so the underlying memory is released only when the
      // last buffer sharing it is disposed.
      _referenceCount = source.ReferenceCount;
      _referenceCount.Increment();

      if (source.PinnedArray.IsAllocated)
      {
        // The handle is copied, not re-pinned. Whichever sharer drops the count to zero frees the
        // one shared pin.
        _pinnedArray = source.PinnedArray;
      }

      _instanceCreated = true;
    }

    /// <summary>
    /// <see cref="ITypedBuffer{TType}" />
    /// </summary>
    ~TypedBuffer()
    {
      // Running here means Dispose was never called, so Dispose(false) logs a leak before
      // releasing.
      Dispose(false);
    }
    #endregion

    #region Properties

    /// <summary>
    /// <see cref="ITypedBuffer{TType}" />
    /// </summary>
    public IntPtr Ptr
    {
      get
      {
        return _memory.Ptr;
      }
    }

    /// <summary>
    /// <see cref="ITypedBuffer{TType}" />
    /// </summary>
    public unsafe byte* BytePtr
    {
      get
      {
        return (byte*)_memory.Ptr.ToPointer();
      }
    }

    /// <summary>
    /// <see cref="IBuffer" />
    /// </summary>
    public uint Size
    {
      get
      {
        return _size;
      }
    }

    /// <summary>
    /// <see cref="ITypedBuffer{TType}" />
    /// </summary>
    public uint ElementCount
    {
      get
      {
        // This divides by the element size, which is zero after the last release, so it throws if
        // read after that release.
        return _size / ElementSize;
      }
    }

    /// <summary>
    /// <see cref="ITypedBuffer{TType}" />
    /// </summary>
    public uint ElementSize
    {
      get
      {
        return _elementSize;
      }
    }

    /// <summary>
    /// <see cref="IBuffer" />
    /// </summary>
    public IMemoryAllocator Allocator
    {
      get
      {
        return _memoryAllocator;
      }
    }

    /// <summary>
    /// Handle of the pinned array when buffer is pinning an array.
    /// </summary>
    public GCHandle PinnedArray
    {
      get
      {
        return _pinnedArray;
      }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// <see cref="ITypedBuffer{TType}" />
    /// </summary>
    public abstract TType this[int index] { get; set; }

    /// <summary>
    /// <see cref="ITypedBuffer{TType}" />
    /// </summary>
    public abstract IEnumerator<TType> GetEnumerator();

    /// <summary>
    /// <see cref="ITypedBuffer{TType}" />
    /// </summary>
    public abstract TType[ ] ToArray();

    /// <summary>
    /// <see cref="IBuffer" />
    /// </summary>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    /// <summary>
    /// <see cref="ITypedBuffer{TType}" />
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// <see cref="ITypedBuffer{TType}" />
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      // A finalizer-only path. Reaching it means the owner never disposed the buffer, so it is
      // logged as an error, or as a warning when construction did not finish.
      if (!disposing)
      {
        if (_instanceCreated)
        {
          string exceptionText = string.Format(CultureInfo.InvariantCulture, "Memory leak detected in typed buffer '{0}' of length '{1}' at '{2}'. Caller member name: {3}, caller file path: {4}, caller line number: {5}", GetType(), ElementCount, _allocationStackTrace == null ? string.Empty : _allocationStackTrace.ToString(), _callerMemberName, _callerFilePath, _callerLineNumber);
          Logger.Error(exceptionText);
        }
        else
        {
          string exceptionText = string.Format(CultureInfo.InvariantCulture, "Try to finalize typed buffer '{0}' that wasn't successfully instantiated. Caller member name: {1}, caller file path: {2}, caller line number: {3}", GetType(), _callerMemberName, _callerFilePath, _callerLineNumber);
          Logger.Warn(exceptionText);
        }
      }

      // This guard makes repeated Dispose calls decrement the shared counter only once per
      // instance.
      if (_disposed == false && _referenceCount != null)
      {
        // Only the last holder releases. A pinned array is unpinned, and anything else goes back
        // to the allocator that produced it.
        if (_referenceCount.Decrement() <= 0)
        {
          if (_pinnedArray.IsAllocated)
          {
            _pinnedArray.Free();
          }
          else
          {
            _memoryAllocator.FreeBuffer(this);
          }

          // Cleared after release so that Ptr no longer refers to freed memory.
          _memory = null;
          _size = 0;
          _elementSize = 0;
        }

        _disposed = true;
      }
    }
    #endregion

    #region Private Methods

    IntPtr PinArray(Array array)
    {
      // The handle is stored before the address is taken, so Dispose can free it.
      _pinnedArray = GCHandle.Alloc(array, GCHandleType.Pinned);
      return _pinnedArray.AddrOfPinnedObject();
    }
    #endregion

    #region IBufferInternal

    Memory IBufferInternal.Memory { get { return _memory; } }

    ReferenceCount IBufferInternal.ReferenceCount { get { return _referenceCount; } }

    #endregion
  }
}

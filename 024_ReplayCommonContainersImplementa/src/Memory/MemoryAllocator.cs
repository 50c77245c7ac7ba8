namespace Replay.Common.Containers.Implementation.Memory
{
  using System;
  using System.Linq;
  using System.Reflection;
  using System.Runtime.ExceptionServices;
  using System.Runtime.InteropServices;

  using Replay.Common.Containers.Contracts.Memory;

  /// <summary>
  /// Allocates typed buffers from the native heap. Each element type is served by the typed buffer
  /// class written for it (a class deriving from <see cref="TypedBuffer{TType}" />).
  /// </summary>
  public class MemoryAllocator : IMemoryAllocator
  {
    public ITypedBuffer<T> AllocateTypedBuffer<T>(uint elementCount) where T : struct
    {
      var memory = Marshal.AllocHGlobal(checked((int)(elementCount * (ulong)BufferClass<T>.ElementSize)));
      try
      {
        return BufferClass<T>.Create(BufferClass<T>.FromMemory, this, memory, elementCount);
      }
      catch
      {
        Marshal.FreeHGlobal(memory);
        throw;
      }
    }

    public ITypedBuffer<T> AllocateTypedBuffer<T>(T[] array) where T : struct
    {
      return BufferClass<T>.Create(BufferClass<T>.FromArray, this, array, (uint)array.Length);
    }

    public ITypedBuffer<T> TransformBuffer<T>(IBuffer buffer, uint elementOffset, uint elementCount) where T : struct
    {
      return BufferClass<T>.Create(BufferClass<T>.FromBuffer, buffer, elementOffset, elementCount);
    }

    public ITypedBuffer<T> TransformBufferInBytes<T>(IBuffer buffer, uint byteOffset, uint byteLength) where T : struct
    {
      // The byte view carries the offset, so it need not be a multiple of the element size.
      using (var bytes = TransformBuffer<byte>(buffer, byteOffset, byteLength))
      {
        return TransformBuffer<T>(bytes, 0, byteLength / BufferClass<T>.ElementSize);
      }
    }

    public void FreeBuffer(IBuffer buffer)
    {
      Marshal.FreeHGlobal(((IBufferInternal)buffer).Memory.Origin);
    }

    /// <summary>
    /// The typed buffer class of one element type and its three constructors.
    /// </summary>
    private static class BufferClass<T> where T : struct
    {
      public static readonly ConstructorInfo FromMemory;
      public static readonly ConstructorInfo FromArray;
      public static readonly ConstructorInfo FromBuffer;
      public static readonly uint ElementSize = (uint)Marshal.SizeOf(typeof(T));

      static BufferClass()
      {
        Type[] types;
        try
        {
          types = typeof(TypedBuffer<T>).Assembly.GetTypes();
        }
        catch (ReflectionTypeLoadException e)
        {
          types = e.Types.Where(t => t != null).ToArray();
        }

        var type = types.FirstOrDefault(t => !t.IsAbstract && typeof(TypedBuffer<T>).IsAssignableFrom(t));
        if (type == null)
        {
          return;
        }

        var caller = new[] { typeof(string), typeof(string), typeof(int) };
        FromMemory = type.GetConstructor(new[] { typeof(IMemoryAllocator), typeof(IntPtr), typeof(uint) }.Concat(caller).ToArray());
        FromArray = type.GetConstructor(new[] { typeof(IMemoryAllocator), typeof(T[]), typeof(uint) }.Concat(caller).ToArray());
        FromBuffer = type.GetConstructor(new[] { typeof(IBuffer), typeof(uint), typeof(uint) }.Concat(caller).ToArray());
        var elementSize = type.GetProperty("ElementSizeStatic", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
        if (elementSize != null)
        {
          ElementSize = (uint)elementSize.GetValue(null);
        }
      }

      public static ITypedBuffer<T> Create(ConstructorInfo constructor, object first, object second, uint elementCount)
      {
        if (constructor == null)
        {
          throw new NotSupportedException("No typed buffer class is written for " + typeof(T).FullName + ".");
        }

        try
        {
          return (ITypedBuffer<T>)constructor.Invoke(new object[] { first, second, elementCount, null, null, 0 });
        }
        catch (TargetInvocationException e)
        {
          ExceptionDispatchInfo.Capture(e.InnerException).Throw();
          throw;
        }
      }
    }
  }
}

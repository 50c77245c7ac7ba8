namespace Replay.Common.Containers.Implementation.Buffers
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.InteropServices;

    using Replay.Common.Containers.Contracts.Buffers;

    using Resources;

    /// <summary>
    /// Provides extension methods for the <see cref="IBuffer"/> <see cref="IBuffer<T>"/> interfaces.
    /// </summary>
    public static class BufferExtensions
    {
        /// <summary>
        /// A message for an <see cref="ArgumentOutOfRangeException"/>.
        /// </summary>
        public static readonly string ArgumentOutOfRangeExceptionMessage = new ArgumentOutOfRangeException().Message;

        /// <summary>
        /// A message for an <see cref="ArgumentNullException"/>.
        /// </summary>
        public static readonly string ArgumentNullExceptionMessage = new ArgumentNullException().Message;

        /// <summary>
        /// As array segment.
        /// </summary>
        /// <param name="buffer">
        /// The buffer.
        /// </param>
        /// <typeparam name="T">
        /// Element type
        /// </typeparam>
        /// <returns>
        /// An array segment.
        /// </returns>
        public static ArraySegment<T> AsSegment<T>(this IBuffer<T> buffer)
            where T : struct
        {
            // checked turns a StartingOffset or Length above int.MaxValue into OverflowException
            // instead of a negative index. ArraySegment then rejects a range that runs past the
            // end of Block. The segment shares the block, so writes through it reach pooled
            // memory.
            return checked(new ArraySegment<T>(buffer.Block, (int)buffer.StartingOffset, (int)buffer.Length));
        }

        /// <summary>
        /// Gets the buffer as a collection.
        /// </summary>
        /// <param name="buffer">
        /// The buffer.
        /// </param>
        /// <typeparam name="T">
        /// Element type
        /// </typeparam>
        /// <returns>
        /// An array segment.
        /// </returns>
        public static ICollection<T> AsCollection<T>(this IBuffer<T> buffer)
            where T : struct
        {
            // The segment has a fixed length, so Add, Remove and Clear through ICollection<T>
            // throw NotSupportedException.
            return AsSegment(buffer);
        }

        /// <summary>
        /// Gets the buffer as a list.
        /// </summary>
        /// <param name="buffer">
        /// The buffer.
        /// </param>
        /// <typeparam name="T">
        /// Element type
        /// </typeparam>
        /// <returns>
        /// An array segment.
        /// </returns>
        public static IList<T> AsList<T>(this IBuffer<T> buffer)
            where T : struct
        {
            // Writes through the indexer change the underlying block, while Insert and RemoveAt
            // throw NotSupportedException.
            return AsSegment(buffer);
        }

        /// <summary>
        /// Reads a structure from a byte-oriented buffer.
        /// </summary>
        /// <param name="buffer">
        /// The buffer that's being read.
        /// </param>
        /// <typeparam name="T">
        /// The type of structure to be read from the buffer
        /// </typeparam>
        /// <returns>
        /// The structure that's been read from the buffer.
        /// </returns>
        public static T ReadStructure<T>(this IBuffer buffer)
        {
            // The read starts at Ptr and takes Marshal.SizeOf(T) bytes. The caller must make sure
            // Size covers that many bytes.
            return (T)Marshal.PtrToStructure(buffer.Ptr, typeof(T));
        }

        /// <summary>
        /// Writes a structure to a byte-oriented buffer.
        /// </summary>
        /// <param name="buffer">
        /// The buffer that's being written.
        /// </param>
        /// <param name="data">
        /// The structure that's written to <paramref name="buffer"/>
        /// </param>
        /// <typeparam name="T">
        /// The type of structure to be written to the buffer
        /// </typeparam>
        public static void WriteStructure<T>(this IBuffer buffer, ref T data)
        {
            // Second parameter is false because we're writing an instance of T that is matching the underlying buffer (vs. an instance of T that references the underlying buffer)
            Marshal.StructureToPtr(data, buffer.Ptr, false);
        }

        /// <summary>
        /// Reads a structure from the start of a byte buffer's window.
        /// </summary>
        public static T ReadStructure<T>(this IBuffer<byte> buffer)
        {
            using (IBuffer pinned = buffer.Pin())
            {
                return pinned.ReadStructure<T>();
            }
        }

        /// <summary>
        /// Writes a structure to the start of a byte buffer's window.
        /// </summary>
        public static void WriteStructure<T>(this IBuffer<byte> buffer, ref T data)
        {
            using (IBuffer pinned = buffer.Pin())
            {
                pinned.WriteStructure(ref data);
            }
        }

        /// <summary>
        /// Gets the size of the buffer.  The size is the count of elements times the size of T.
        /// </summary>
        /// <param name="buffer">
        /// The buffer.
        /// </param>
        /// <typeparam name="T">
        /// The type of struct
        /// </typeparam>
        /// <returns>
        /// The size
        /// </returns>
        public static int GetSize<T>(this IBuffer<T> buffer)
            where T : struct
        {
            // The multiplication is done in long so the product is exact, and only the final cast
            // is checked. 300,000,000 elements of an 8-byte T, or 2,400,000,000 bytes, throw
            // OverflowException rather than wrap.
            return checked((int)(Marshal.SizeOf(typeof(T)) * unchecked((long)buffer.Length)));
        }

        /// <summary>
        /// Gets the size of the buffer.  
        /// </summary>
        /// <param name="buffer">
        /// The buffer.
        /// </param>
        /// <returns>
        /// The size
        /// </returns>
        public static int GetSize(this IBuffer<byte> buffer)
        {
            // For bytes, the element count is the byte count. For IBuffer<byte>, this non-generic
            // overload is chosen over GetSize<T>.
            return checked((int)buffer.Length);
        }

        /// <summary>
        /// Gets the size of the buffer, in units of sizeof(byte).  The size is the count of elements times the size of T.
        /// </summary>
        /// <param name="buffer">
        /// The buffer.
        /// </param>
        /// <returns>
        /// The size
        /// </returns>
        public static int GetSize(this IBuffer buffer)
        {
            // Size is already a byte count for pointer-based buffers.
            return buffer.Size;
        }

        /// <summary>
        /// Format a list of elements as a string, using the <see cref="Object.ToString()"/> method to format each element.
        /// </summary>
        /// <param name="buffer">
        /// The buffer.
        /// </param>
        /// <param name="elementCount">
        /// The number of elements to retrieve.
        /// </param>
        /// <typeparam name="T">
        /// The type of struct
        /// </typeparam>
        /// <returns>
        /// The formatted list
        /// </returns>
        public static string FormatList<T>(this IBuffer<T> buffer, uint elementCount)
            where T : struct
        {
            // A null buffer or block yields the placeholder text rather than an exception. A
            // released Buffer<T> still throws InvalidOperationException from Block.
            if (buffer == null || buffer.Block == null)
            {
                return "<null buffer>";
            }

            // Requests beyond Length are clamped: asking for 100 elements of a 16-element buffer
            // formats 16, and elements past Length in the shared block are never shown.
            if (elementCount > buffer.Length)
            {
                elementCount = buffer.Length;
            }

            // Skip walks the block from index 0, so the cost grows with StartingOffset as well as
            // with elementCount. Elements 1, 2 and 3 format as 1,2,3 with no spaces.
            string[] array = buffer.Block.Skip((int)buffer.StartingOffset).Take((int)elementCount).Select(x => x.ToString()).ToArray();
            return string.Join(",", array);
        }

        /// <summary>
        /// Format a block of typed elements as a sequence of hex strings delimited by commas.
        /// </summary>
        /// <param name="buffer">
        /// The buffer.
        /// </param>
        /// <param name="elementCount">
        /// The number of elements to retrieve.
        /// </param>
        /// <returns>
        /// The formatted list
        /// </returns>
        public static string FormatList(this IBuffer<ulong> buffer, uint elementCount)
        {
            // For IBuffer<ulong>, this non-generic overload is chosen over FormatList<T>, so ulong
            // buffers always print in hex.
            if (buffer == null || buffer.Block == null)
            {
                return "<null buffer>";
            }

            if (elementCount > buffer.Length)
            {
                elementCount = buffer.Length;
            }

            // Output is lowercase, unpadded hex under the invariant culture: 255 becomes 0xff and
            // 4096 becomes 0x1000.
            string[] array = buffer.Block.Skip((int)buffer.StartingOffset).Take((int)elementCount).Select(x => string.Format(CultureInfo.InvariantCulture, "0x{0:x}", x)).ToArray();
            return string.Join(",", array);
        }

        /// <summary>
        /// Returns the fixed block adjusted by the buffer's starting offset and length.  Used in conjunction with the <see cref="AsFixed{T}"/> extension to create an unsafe byte-oriented buffer.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <param name="fixedBlock">The fixed block.</param>
        /// <typeparam name="T">The underlying type of the buffer.</typeparam>
        /// <returns>The adjusted fixed block.</returns>
        [CLSCompliant(false)]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1", Justification = "This is a wrapper non-member function that can make the declaration of unsafe code more readable")]
        public static unsafe void* AdjustToStart<T>(this IBuffer<T> buffer, void* fixedBlock)
            where T : struct
        {
            // UnsafeAddrOfPinnedArrayElement does not pin anything. The address of element
            // StartingOffset stays valid only while Block is pinned, for example inside the
            // caller's fixed statement on it.
            return Marshal.UnsafeAddrOfPinnedArrayElement(buffer.Block, (int)buffer.StartingOffset).ToPointer();
        }

        /// <summary>
        /// Pin this buffer, which allows operations such as <see cref="AsFixed{T}"/> and <see cref="IBuffer.Ptr"/> to succeed.
        /// </summary>
        /// <param name="buffer">The buffer to pin.</param>
        /// <param name="takeOwnership">True if the pinned buffer assumes ownership of the bufferfs resources.</param>
        /// <typeparam name="T">The data type of the buffer being pinned.</typeparam>
        /// <returns>The pinned buffer.</returns>
        public static IBuffer Pin<T>(this IBuffer<T> buffer, bool takeOwnership = false)
            where T : struct
        {
            if (!takeOwnership)
            {
                return new BufferPin<T>(buffer);
            }

            return new OwningBufferPin<T>(buffer);
        }

        /// <summary>
        /// Pins the specified array without offset and length constraints.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <typeparam name="T">The data type of the buffer being pinned.</typeparam>
        /// <returns>The pinned buffer.</returns>
        public static IBuffer Pin<T>(this T[] buffer)
            where T : struct
        {
            // Pins the whole array, with no offset; Size covers every element.
            return new ArrayPin<T>(buffer);
        }

        /// <summary>
        /// Create an unsafe byte-oriented buffer using the specified adjusted pointer.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <param name="adjustedPtr">The adjusted pointer.</param>
        /// <typeparam name="T">The underlying type of the buffer.</typeparam>
        /// <returns>The unsafe byte-oriented buffer.</returns>
        [CLSCompliant(false)]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2", Justification = "This is an extension method.  Use of unsafe generics simplifies syntax.")]
        public static unsafe IBuffer AsFixed<T>(this IBuffer<T> buffer, void* adjustedPtr)
            where T : struct
        {
            // Size covers the whole buffer, Length times the marshaled size of T, so adjustedPtr
            // must point at element StartingOffset as AdjustToStart returns it. The result is
            // valid only while that pin lasts.
            return new UnsafeBuffer(new IntPtr(adjustedPtr), GetSize(buffer));
        }

        /// <summary>
        /// As limited.
        /// </summary>
        /// <param name="buffer">
        /// The buffer.
        /// </param>
        /// <param name="offset">
        /// The offset.
        /// </param>
        /// <param name="takeOwnership">
        /// True to take ownership of the buffer.
        /// </param>
        /// <returns>
        /// A limited buffer.
        /// </returns>
        public static IBuffer AsOffset(this IBuffer buffer, int offset, bool takeOwnership = false)
        {
            // The window runs from offset to the end: a 100-byte buffer with offset 30 gives 70
            // bytes starting at byte 30. takeOwnership is passed to BufferWindow unchanged.
            return new BufferWindow(buffer, offset, GetSize(buffer) - offset, takeOwnership);
        }

        /// <summary>
        /// As limited.
        /// </summary>
        /// <param name="buffer">
        /// The buffer.
        /// </param>
        /// <param name="count">
        /// The count of bytes to limit to.
        /// </param>
        /// <param name="takeOwnership">
        /// True to take ownership of the buffer.
        /// </param>
        /// <returns>
        /// A limited buffer.
        /// </returns>
        public static IBuffer AsLimited(this IBuffer buffer, int count, bool takeOwnership = false)
        {
            // The start is kept and the length is limited to count bytes: count 16 on a 100-byte
            // buffer exposes bytes 0 to 15.
            return new BufferWindow(buffer, 0, count, takeOwnership);
        }

        /// <summary>
        /// Converts a pointer into a non-owning buffer.
        /// </summary>
        /// <param name="ptr">
        /// The pointer.
        /// </param>
        /// <param name="size">
        /// The size in bytes.
        /// </param>
        /// <returns>
        /// The buffer.
        /// </returns>
        public static IBuffer ToNonOwningBuffer(this IntPtr ptr, int size)
        {
            return new UnsafeBuffer(ptr, size);
        }

        /// <summary>
        /// Clears the specified array by setting each element to its default value (0)
        /// </summary>
        /// <param name="buffer">
        /// The buffer.
        /// </param>
        /// <typeparam name="T">
        /// The type of struct
        /// </typeparam>
        /// <exception cref="ArgumentOutOfRangeException">
        /// (<see cref="ContainersImplementationLocalization.ObjectMustHaveALengthThatWillNotCauseIntegerSignedOverflowWhenConvertedToByteCount"/>).
        /// </exception>
        [SuppressMessage("Microsoft.Usage", "A1801:ReviewUnusedParameters", Justification = "Variable is used within a try/catch statement")]
        public static void Clear<T>(this IBuffer<T> buffer)
            where T : struct
        {
            try
            {
                // checked makes the uint-to-int casts throw above int.MaxValue, and the catch
                // reports that as ArgumentOutOfRangeException.
                checked
                {
                    // Only Length elements from StartingOffset are zeroed, so the neighbouring
                    // buffers sharing the block keep their contents.
                    Array.Clear(buffer.Block, (int)buffer.StartingOffset, (int)buffer.Length);
                }
            }
            catch (OverflowException exc)
            {
                // The OverflowException is kept as the inner exception.
                throw new ArgumentOutOfRangeException(ArgumentOutOfRangeExceptionMessage, exc);
            }
        }

        /// <summary>
        /// Copies a range of elements from an Array starting at the specified source index and pastes them to another Array starting at the specified destination index.
        /// </summary>
        /// <param name="src">
        /// The array to be copied from.
        /// </param>
        /// <param name="length">
        /// The number of elements to be copied.
        /// </param>
        /// <param name="sourceIndex">
        /// The index in the source array where the copying begins.
        /// </param>
        /// <param name="dst">
        /// The array to be copied to.
        /// </param>
        /// <param name="destinationIndex">
        /// The index in the destination array where the storing begins.
        /// </param>
        /// <typeparam name="TSource">
        /// The type of source array.
        /// </typeparam>
        /// <typeparam name="TDestination">
        /// The type of destination array.
        /// </typeparam>
        public static void CopyTo<TSource, TDestination>(
            this IBuffer<TSource> src,
            int length,
            int sourceIndex,
            IBuffer<TDestination> dst,
            int destinationIndex)
            where TSource : struct
            where TDestination : struct
        {
            checked
            {
                // Indices are in elements, relative to each buffer's start: StartingOffset 512
                // plus sourceIndex 10 reads block index 522. Array.Copy applies widening
                // conversions between element types and throws ArrayTypeMismatchException for the
                // others. Unlike the uint overload, an overflowing sum surfaces here as
                // OverflowException.
                Array.Copy(src.Block, (int)src.StartingOffset + sourceIndex, dst.Block, (int)dst.StartingOffset + destinationIndex, length);
            }
        }

        /// <summary>
        /// Copies a range of elements from an Array starting at the specified source index and pastes them to another Array starting at the specified destination index.
        /// </summary>
        /// <param name="src">
        /// The array to be copied from.
        /// </param>
        /// <param name="length">
        /// The number of elements to be copied.
        /// </param>
        /// <param name="sourceIndex">
        /// The index in the source array where the copying begins.
        /// </param>
        /// <param name="dst">
        /// The array to be copied to.
        /// </param>
        /// <param name="destinationIndex">
        /// The index in the destination array where the storing begins.
        /// </param>
        /// <typeparam name="TSource">
        /// The type of source array.
        /// </typeparam>
        /// <typeparam name="TDestination">
        /// The type of destination array.
        /// </typeparam>
        public static void CopyTo<TSource, TDestination>(
            this IBuffer<TSource> src,
            uint length,
            uint sourceIndex,
            IBuffer<TDestination> dst,
            uint destinationIndex)
            where TSource : struct
            where TDestination : struct
        {
            try
            {
                checked
                {
                    // Indexing is element-based as in the int overload. Here any overflow,
                    // including a length above int.MaxValue, becomes ArgumentOutOfRangeException.
                    Array.Copy(src.Block, (int)src.StartingOffset + (int)sourceIndex, dst.Block, (int)dst.StartingOffset + (int)destinationIndex, (int)length);
                }
            }
            catch (OverflowException exc)
            {
                throw new ArgumentOutOfRangeException(ArgumentOutOfRangeExceptionMessage, exc);
            }
        }

        /// <summary>
        /// Sets the entire block of memory to 0.
        /// </summary>
        /// <param name="buffer">
        /// The buffer to clear.
        /// </param>
        /// <typeparam name="T">
        /// The type of struct
        /// </typeparam>
        /// <exception cref="ArgumentOutOfRangeException">
        /// (<see cref="BufferExtensions.ArgumentOutOfRangeExceptionMessage"/>)
        /// </exception>
        public static void ZeroMemory<T>(this IBuffer<T> buffer)
            where T : struct
        {
            // This covers the whole buffer in bytes. A zero-length buffer has size 0 and is
            // rejected by the count check with ArgumentOutOfRangeException rather than doing
            // nothing.
            ZeroMemory(buffer, 0, buffer.GetSize());
        }

        /// <summary>
        /// Sets the entire block of memory to 0.
        /// </summary>
        /// <param name="buffer">
        /// The buffer to clear.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// (<see cref="BufferExtensions.ArgumentOutOfRangeExceptionMessage"/>)
        /// </exception>
        public static void ZeroMemory(this IBuffer buffer)
        {
            // A buffer whose Size is 0 throws here rather than doing nothing.
            ZeroMemory(buffer, 0, buffer.GetSize());
        }

        /// <summary>
        /// Sets a range of memory to 0.
        /// </summary>
        /// <param name="buffer">
        /// The buffer to clear.
        /// </param>
        /// <param name="offset">
        /// The start of the block in bytes.
        /// </param>
        /// <param name="count">
        /// The number of bytes to copy.
        /// </param>
        /// <typeparam name="T">
        /// The type of struct
        /// </typeparam>
        /// <exception cref="ArgumentOutOfRangeException">
        /// (<see cref="BufferExtensions.ArgumentOutOfRangeExceptionMessage"/>)
        /// </exception>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        public static void ZeroMemory<T>(this IBuffer<T> buffer, int offset, int count)
            where T : struct
        {
            // offset and count are bytes, not elements: zeroing two 8-byte elements takes count
            // 16. The checks run before pinning, so a rejected range never reaches native memory.
            if (count <= 0)
            {
                throw new ArgumentOutOfRangeException("count", count, ArgumentOutOfRangeExceptionMessage);
            }

            if (offset < 0)
            {
                throw new ArgumentOutOfRangeException("offset", offset, ArgumentOutOfRangeExceptionMessage);
            }

            // offset + count is compared with GetSize, the byte size of all Length elements.
            if (offset + count > buffer.GetSize())
            {
                throw new ArgumentException(ContainersImplementationLocalization.CombinationOfByteLengthAndByteOffsetExceedsTheLengthOfTheBuffer);
            }

            // The IBuffer overload writes through a raw pointer, so the buffer must stay pinned
            // for the call. The using disposes the pin even if the call throws.
            using (IBuffer pinnedBuffer = buffer.Pin())
            {
                // This overload checks the range again against the pin's Size.
                pinnedBuffer.ZeroMemory(offset, count);
            }
        }

        /// <summary>
        /// Sets a range of memory to 0.
        /// </summary>
        /// <param name="buffer">
        /// The buffer to clear.
        /// </param>
        /// <param name="offset">
        /// The start of the block in bytes.
        /// </param>
        /// <param name="count">
        /// The number of bytes to copy.
        /// </param>
        /// <typeparam name="T">
        /// The type of struct
        /// </typeparam>
        /// <exception cref="ArgumentOutOfRangeException">
        /// (<see cref="BufferExtensions.ArgumentOutOfRangeExceptionMessage"/> if the resulting number of bytes to copy is zero or negative)
        /// </exception>
        [SuppressMessage("Microsoft.Usage", "A1801:ReviewUnusedParameters", Justification = "Variable is used within a try/catch statement")]
        public static void ZeroMemory<T>(this IBuffer<T> buffer, uint offset, uint count)
            where T : struct
        {
            try
            {
                checked
                {
                    // checked applies only to the casts written here. An offset or count above
                    // int.MaxValue is reported as ArgumentOutOfRangeException, and the int
                    // overload then applies its own range checks.
                    buffer.ZeroMemory((int)offset, (int)count);
                }
            }
            catch (OverflowException exc)
            {
                throw new ArgumentOutOfRangeException(ArgumentOutOfRangeExceptionMessage, exc);
            }
        }

        /// <summary>
        /// Sets a range of memory to 0.
        /// </summary>
        /// <param name="buffer">
        /// The buffer to clear.
        /// </param>
        /// <param name="offset">
        /// The start of the block in bytes.
        /// </param>
        /// <param name="count">
        /// The number of bytes to copy.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// (<see cref="BufferExtensions.ArgumentOutOfRangeExceptionMessage"/> if the field <paramref name="count"/> is zero or negative)
        /// </exception>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        public static void ZeroMemory(this IBuffer buffer, int offset, int count)
        {
            // count must be positive, so zeroing nothing is an error rather than a no-op.
            if (count <= 0)
            {
                throw new ArgumentOutOfRangeException("count", count, ArgumentOutOfRangeExceptionMessage);
            }

            if (offset < 0)
            {
                throw new ArgumentOutOfRangeException("offset", offset, ArgumentOutOfRangeExceptionMessage);
            }

            if (offset + count > buffer.Size)
            {
                throw new ArgumentException(ContainersImplementationLocalization.CombinationOfByteLengthAndByteOffsetExceedsTheLengthOfTheBuffer);
            }

            // (uint)count cannot wrap because count is known to be positive at this point.
            NativeMethods.ZeroMemory(IntPtr.Add(buffer.Ptr, offset), new UIntPtr((uint)count));
        }

        /// <summary>
        /// Sets a range of memory to 0.
        /// </summary>
        /// <param name="buffer">
        /// The buffer to clear.
        /// </param>
        /// <param name="offset">
        /// The start of the block in bytes.
        /// </param>
        /// <param name="count">
        /// The number of bytes to copy.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// (<see cref="BufferExtensions.ArgumentOutOfRangeExceptionMessage"/> if the field <paramref name="count"/> is zero or negative)
        /// </exception>
        [SuppressMessage("Microsoft.Usage", "A1801:ReviewUnusedParameters", Justification = "Variable is used within a try/catch statement")]
        public static void ZeroMemory(this IBuffer buffer, uint offset, uint count)
        {
            try
            {
                checked
                {
                    // Only these casts are checked; values above int.MaxValue become
                    // ArgumentOutOfRangeException.
                    buffer.ZeroMemory((int)offset, (int)count);
                }
            }
            catch (OverflowException exc)
            {
                throw new ArgumentOutOfRangeException(ArgumentOutOfRangeExceptionMessage, exc);
            }
        }

        /// <summary>
        /// Copies bytes from one buffer to another.
        /// </summary>
        /// <param name="src">
        /// The source buffer.
        /// </param>
        /// <param name="count">
        /// The number of units to copy
        /// </param>
        /// <param name="srcOffset">
        /// The offset in bytes of the units in <paramref name="src"/>.
        /// </param>
        /// <param name="dst">
        /// The destination buffer.
        /// </param>
        /// <param name="dstOffset">
        /// The offset in bytes of the units in <paramref name="dst"/>.
        /// </param>
        /// <typeparam name="TSource">
        /// The type of object being copied from.
        /// </typeparam>
        /// <typeparam name="TDestination">
        /// The type of the object being copied to.
        /// </typeparam>
        /// <exception cref="ArgumentNullException">
        /// Either of <paramref name="src"/> or <paramref name="dst"/> is a null reference.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// (<see cref="ContainersImplementationLocalization.ArrayCannotBeNullReference"/>) if either of <paramref name="src"/> or <paramref name="dst"/> is a null reference.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// (<see cref="BufferExtensions.ArgumentOutOfRangeExceptionMessage"/>) if either of <paramref name="count"/> is zero or if the value of <paramref name="srcOffset"/> or <paramref name="dstOffset"/> is negative.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// If the logical sum of <paramref name="count"/> and <paramref name="srcOffset"/> points past the end of buffer <paramref name="src"/> or if the logical sum of <paramref name="count"/> and <paramref name="dstOffset"/> points past the end of the buffer <paramref name="dst"/>.
        /// </exception>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        public static void BitwiseCopyTo<TSource, TDestination>(
            this IBuffer<TSource> src,
            uint count,
            uint srcOffset,
            IBuffer<TDestination> dst,
            uint dstOffset)
            where TSource : struct
            where TDestination : struct
        {
            try
            {
                checked
                {
                    // checked covers only the casts written here, not the arithmetic inside the
                    // called overload. A count or offset above int.MaxValue becomes
                    // ArgumentOutOfRangeException.
                    BitwiseCopyTo(src, (int)count, (int)srcOffset, dst, (int)dstOffset);
                }
            }
            catch (OverflowException exc)
            {
                throw new ArgumentOutOfRangeException(ArgumentOutOfRangeExceptionMessage, exc);
            }
        }

        /// <summary>
        /// Copies bytes from one buffer to another.
        /// </summary>
        /// <param name="src">
        /// The source buffer.
        /// </param>
        /// <param name="count">
        /// The number of units to copy
        /// </param>
        /// <param name="srcOffset">
        /// The offset in bytes of the units in <paramref name="src"/>.
        /// </param>
        /// <param name="dst">
        /// The destination buffer.
        /// </param>
        /// <param name="dstOffset">
        /// The offset in bytes of the units in <paramref name="dst"/>.
        /// </param>
        /// <typeparam name="TSource">
        /// The type of object being copied from.
        /// </typeparam>
        /// <typeparam name="TDestination">
        /// The type of the object being copied to.
        /// </typeparam>
        /// <exception cref="ArgumentNullException">
        /// Either of <paramref name="src"/> or <paramref name="dst"/> is a null reference.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// (<see cref="ContainersImplementationLocalization.ArrayCannotBeNullReference"/>) if either of <paramref name="src"/> or <paramref name="dst"/> is a null reference.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// (<see cref="BufferExtensions.ArgumentOutOfRangeExceptionMessage"/>) if either of <paramref name="count"/> is zero or if the value of <paramref name="srcOffset"/> or <paramref name="dstOffset"/> is negative.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// If the logical sum of <paramref name="count"/> and <paramref name="srcOffset"/> points past the end of buffer <paramref name="src"/> or if the logical sum of <paramref name="count"/> and <paramref name="dstOffset"/> points past the end of the buffer <paramref name="dst"/>.
        /// </exception>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        public static void BitwiseCopyTo<TSource, TDestination>(
            this IBuffer<TSource> src,
            int count,
            int srcOffset,
            IBuffer<TDestination> dst,
            int dstOffset)
            where TSource : struct
            where TDestination : struct
        {
            // The checks run in this order: null buffers, null blocks, count, then each range. For
            // a released Buffer<T>, reading Block throws InvalidOperationException before any of
            // the later checks.
            if (src == null)
            {
                throw new ArgumentNullException("src");
            }

            if (src.Block == null)
            {
                throw new ArgumentException(ContainersImplementationLocalization.ArrayCannotBeNullReference, "src");
            }

            if (dst == null)
            {
                throw new ArgumentNullException("dst");
            }

            if (dst.Block == null)
            {
                throw new ArgumentException(ContainersImplementationLocalization.ArrayCannotBeNullReference, "dst");
            }

            if (count <= 0)
            {
                throw new ArgumentOutOfRangeException("count", count, ArgumentOutOfRangeExceptionMessage);
            }

            // Offsets and count are bytes, compared with GetSize: a 64-element int buffer allows
            // srcOffset + count up to 256.
            if (srcOffset + count > GetSize(src))
            {
                throw new ArgumentException(ContainersImplementationLocalization.CombinationOfByteLengthAndSourceByteOffsetExceedsTheLengthOfTheSourceBuffer);
            }

            // The destination range is checked the same way against its own byte size, which can
            // differ from the source's when the element types differ.
            if (dstOffset + count > GetSize(dst))
            {
                throw new ArgumentException(ContainersImplementationLocalization.CombinationOfByteLengthAndDestinationByteOffsetExceedsTheLengthOfTheDestinationBuffer);
            }

            // Buffer.BlockCopy accepts only arrays of primitive types, so other structs go through
            // the pinned byte copy instead. Buffer here binds to System.Buffer, because the local
            // Buffer<T> takes a type argument.
            if (typeof(TSource).IsPrimitive && typeof(TDestination).IsPrimitive)
            {
                try
                {
                    checked
                    {
                        // Span is identical for both arrays because the size of the primitive is identical on both sides of the transfer.
                        // Not much benefit in this case to being able to use memcpy or memmove vs. Buffer.BlockCopy.
                        Buffer.BlockCopy(src.Block, ((int)src.StartingOffset * Marshal.SizeOf(typeof(TSource))) + srcOffset, dst.Block, ((int)dst.StartingOffset * Marshal.SizeOf(typeof(TDestination))) + dstOffset, count);
                    }
                }
                catch (OverflowException exc)
                {
                    // The OverflowException is kept as the inner exception.
                    throw new ArgumentOutOfRangeException(ArgumentOutOfRangeExceptionMessage, exc);
                }
            }
            else
            {
                // Both blocks stay pinned while the raw copy works on their addresses. The inner
                // using disposes the destination pin before the source pin.
                using (IBuffer pinnedSource = src.Pin())
                {
                    using (IBuffer pinnedDestination = dst.Pin())
                    {
                        pinnedSource.BitwiseCopyTo(count, srcOffset, pinnedDestination, dstOffset);
                    }
                }
            }
        }

        /// <summary>
        /// Copies bytes from one buffer to another.
        /// </summary>
        /// <param name="src">
        /// The source buffer.
        /// </param>
        /// <param name="count">
        /// The number of bytes to copy
        /// </param>
        /// <param name="srcOffset">
        /// The offset in bytes of the units in <paramref name="src"/>.
        /// </param>
        /// <param name="dst">
        /// The destination buffer.
        /// </param>
        /// <param name="dstOffset">
        /// The offset in bytes of the units in <paramref name="dst"/>.
        /// </param>
        /// <typeparam name="TSource">
        /// The type of object being copied from.
        /// </typeparam>
        /// <exception cref="ArgumentNullException">
        /// Either of <paramref name="src"/> or <paramref name="dst"/> is a null reference.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// (<see cref="BufferExtensions.ArgumentOutOfRangeExceptionMessage"/>) if either of <paramref name="count"/> is zero or if the value of <paramref name="srcOffset"/> or <paramref name="dstOffset"/> is negative.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// If the logical sum of <paramref name="count"/> and <paramref name="srcOffset"/> points past the end of buffer <paramref name="src"/> or if the logical sum of <paramref name="count"/> and <paramref name="dstOffset"/> points past the end of the buffer <paramref name="dst"/>.
        /// </exception>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        public static void BitwiseCopyTo<TSource>(
            this IBuffer<TSource> src,
            int count,
            int srcOffset,
            IBuffer dst,
            int dstOffset)
            where TSource : struct
        {
            // Only the source needs pinning, because dst already exposes a pointer and a size.
            using (IBuffer pinnedSource = src.Pin())
            {
                pinnedSource.BitwiseCopyTo(count, srcOffset, dst, dstOffset);
            }
        }

        /// <summary>
        /// Copies bytes from one buffer to another.
        /// </summary>
        /// <param name="src">
        /// The source buffer.
        /// </param>
        /// <param name="count">
        /// The number of bytes to copy
        /// </param>
        /// <param name="srcOffset">
        /// The offset in bytes of the units in <paramref name="src"/>.
        /// </param>
        /// <param name="dst">
        /// The destination buffer.
        /// </param>
        /// <param name="dstOffset">
        /// The offset in bytes of the units in <paramref name="dst"/>.
        /// </param>
        /// <typeparam name="TSource">
        /// The type of object being copied from.
        /// </typeparam>
        /// <exception cref="ArgumentNullException">
        /// Either of <paramref name="src"/> or <paramref name="dst"/> is a null reference.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// (<see cref="ContainersImplementationLocalization.ArrayCannotBeNullReference"/>) if either of <paramref name="src"/> or <paramref name="dst"/> is a null reference.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// (<see cref="BufferExtensions.ArgumentOutOfRangeExceptionMessage"/>) if either of <paramref name="count"/> is zero or if the value of <paramref name="srcOffset"/> or <paramref name="dstOffset"/> is negative.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// If the logical sum of <paramref name="count"/> and <paramref name="srcOffset"/> points past the end of buffer <paramref name="src"/> or if the logical sum of <paramref name="count"/> and <paramref name="dstOffset"/> points past the end of the buffer <paramref name="dst"/>.
        /// </exception>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        public static void BitwiseCopyTo<TSource>(
            this IBuffer<TSource> src,
            uint count,
            uint srcOffset,
            IBuffer dst,
            uint dstOffset)
            where TSource : struct
        {
            try
            {
                checked
                {
                    // Only these casts are checked; values above int.MaxValue become
                    // ArgumentOutOfRangeException.
                    BitwiseCopyTo(src, (int)count, (int)srcOffset, dst, (int)dstOffset);
                }
            }
            catch (OverflowException exc)
            {
                throw new ArgumentOutOfRangeException(ArgumentOutOfRangeExceptionMessage, exc);
            }
        }

        /// <summary>
        /// Copies bytes from one buffer to another.
        /// </summary>
        /// <param name="src">
        /// The source buffer.
        /// </param>
        /// <param name="count">
        /// The number of bytes to copy
        /// </param>
        /// <param name="srcOffset">
        /// The offset in bytes of the units in <paramref name="src"/>.
        /// </param>
        /// <param name="dst">
        /// The destination buffer.
        /// </param>
        /// <param name="dstOffset">
        /// The offset in bytes of the units in <paramref name="dst"/>.
        /// </param>
        /// <typeparam name="TDestination">
        /// The type of object being copied from.
        /// </typeparam>
        /// <exception cref="ArgumentNullException">
        /// Either of <paramref name="src"/> or <paramref name="dst"/> is a null reference.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// (<see cref="ContainersImplementationLocalization.ArrayCannotBeNullReference"/>) if either of <paramref name="src"/> or <paramref name="dst"/> is a null reference.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// (<see cref="BufferExtensions.ArgumentOutOfRangeExceptionMessage"/>) if either of <paramref name="count"/> is zero or if the value of <paramref name="srcOffset"/> or <paramref name="dstOffset"/> is negative.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// If the logical sum of <paramref name="count"/> and <paramref name="srcOffset"/> points past the end of buffer <paramref name="src"/> or if the logical sum of <paramref name="count"/> and <paramref name="dstOffset"/> points past the end of the buffer <paramref name="dst"/>.
        /// </exception>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        public static void BitwiseCopyTo<TDestination>(
            this IBuffer src,
            int count,
            int srcOffset,
            IBuffer<TDestination> dst,
            int dstOffset)
            where TDestination : struct
        {
            // Only the destination needs pinning, because src is already pointer-based.
            using (IBuffer pinnedDestination = dst.Pin())
            {
                src.BitwiseCopyTo(count, srcOffset, pinnedDestination, dstOffset);
            }
        }

        /// <summary>
        /// Copies bytes from one buffer to another.
        /// </summary>
        /// <param name="src">
        /// The source buffer.
        /// </param>
        /// <param name="count">
        /// The number of bytes to copy
        /// </param>
        /// <param name="srcOffset">
        /// The offset in bytes of the units in <paramref name="src"/>.
        /// </param>
        /// <param name="dst">
        /// The destination buffer.
        /// </param>
        /// <param name="dstOffset">
        /// The offset in bytes of the units in <paramref name="dst"/>.
        /// </param>
        /// <typeparam name="TDestination">
        /// The type of object being copied from.
        /// </typeparam>
        /// <exception cref="ArgumentNullException">
        /// Either of <paramref name="src"/> or <paramref name="dst"/> is a null reference.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// (<see cref="ContainersImplementationLocalization.ArrayCannotBeNullReference"/>) if either of <paramref name="src"/> or <paramref name="dst"/> is a null reference.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// (<see cref="BufferExtensions.ArgumentOutOfRangeExceptionMessage"/>) if either of <paramref name="count"/> is zero or if the value of <paramref name="srcOffset"/> or <paramref name="dstOffset"/> is negative.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// If the logical sum of <paramref name="count"/> and <paramref name="srcOffset"/> points past the end of buffer <paramref name="src"/> or if the logical sum of <paramref name="count"/> and <paramref name="dstOffset"/> points past the end of the buffer <paramref name="dst"/>.
        /// </exception>
        [SuppressMessage("Microsoft.Usage", "A1801:ReviewUnusedParameters", Justification = "Variable is used within a try/catch statement")]
        public static void BitwiseCopyTo<TDestination>(
            this IBuffer src,
            uint count,
            uint srcOffset,
            IBuffer<TDestination> dst,
            uint dstOffset)
            where TDestination : struct
        {
            try
            {
                checked
                {
                    // Only these casts are checked; values above int.MaxValue become
                    // ArgumentOutOfRangeException.
                    src.BitwiseCopyTo((int)count, (int)srcOffset, dst, (int)dstOffset);
                }
            }
            catch (OverflowException exc)
            {
                throw new ArgumentOutOfRangeException(ArgumentOutOfRangeExceptionMessage, exc);
            }
        }

        /// <summary>
        /// Copies bytes from one buffer to another.
        /// </summary>
        /// <param name="src">
        /// The source buffer.
        /// </param>
        /// <param name="count">
        /// The number of bytes to copy
        /// </param>
        /// <param name="srcOffset">
        /// The offset in bytes of the units in <paramref name="src"/>.
        /// </param>
        /// <param name="dst">
        /// The destination buffer.
        /// </param>
        /// <param name="dstOffset">
        /// The offset in bytes of the units in <paramref name="dst"/>.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Either of <paramref name="src"/> or <paramref name="dst"/> is a null reference.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// (<see cref="BufferExtensions.ArgumentOutOfRangeExceptionMessage"/>) if either of <paramref name="count"/> is zero or if the value of <paramref name="srcOffset"/> or <paramref name="dstOffset"/> is negative.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// If the logical sum of <paramref name="count"/> and <paramref name="srcOffset"/> points past the end of buffer <paramref name="src"/> or if the logical sum of <paramref name="count"/> and <paramref name="dstOffset"/> points past the end of the buffer <paramref name="dst"/>.
        /// </exception>
        [SuppressMessage("Microsoft.Usage", "A1801:ReviewUnusedParameters", Justification = "Variable is used within a try/catch statement")]
        public static void BitwiseCopyTo(
            this IBuffer src,
            uint count,
            uint srcOffset,
            IBuffer dst,
            uint dstOffset)
        {
            try
            {
                checked
                {
                    // Only these casts are checked; values above int.MaxValue become
                    // ArgumentOutOfRangeException.
                    src.BitwiseCopyTo((int)count, (int)srcOffset, dst, (int)dstOffset);
                }
            }
            catch (OverflowException exc)
            {
                throw new ArgumentOutOfRangeException(ArgumentOutOfRangeExceptionMessage, exc);
            }
        }

        /// <summary>
        /// Copies bytes from one buffer to another.
        /// </summary>
        /// <param name="src">
        /// The source buffer.
        /// </param>
        /// <param name="count">
        /// The number of bytes to copy
        /// </param>
        /// <param name="srcOffset">
        /// The offset in bytes of the units in <paramref name="src"/>.
        /// </param>
        /// <param name="dst">
        /// The destination buffer.
        /// </param>
        /// <param name="dstOffset">
        /// The offset in bytes of the units in <paramref name="dst"/>.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Either of <paramref name="src"/> or <paramref name="dst"/> is a null reference.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// (<see cref="BufferExtensions.ArgumentOutOfRangeExceptionMessage"/>) if either of <paramref name="count"/> is zero or if the value of <paramref name="srcOffset"/> or <paramref name="dstOffset"/> is negative.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// If the logical sum of <paramref name="count"/> and <paramref name="srcOffset"/> points past the end of buffer <paramref name="src"/> or if the logical sum of <paramref name="count"/> and <paramref name="dstOffset"/> points past the end of the buffer <paramref name="dst"/>.
        /// </exception>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        public static void BitwiseCopyTo(
            this IBuffer src,
            int count,
            int srcOffset,
            IBuffer dst,
            int dstOffset)
        {
            if (src == null)
            {
                throw new ArgumentNullException("src");
            }

            if (dst == null)
            {
                throw new ArgumentNullException("dst");
            }

            // count must be positive, so the later (uint)count conversion cannot wrap.
            if (count <= 0)
            {
                throw new ArgumentOutOfRangeException("count", count, ArgumentOutOfRangeExceptionMessage);
            }

            if (srcOffset < 0)
            {
                throw new ArgumentOutOfRangeException("srcOffset", srcOffset, ArgumentOutOfRangeExceptionMessage);
            }

            if (dstOffset < 0)
            {
                throw new ArgumentOutOfRangeException("dstOffset", dstOffset, ArgumentOutOfRangeExceptionMessage);
            }

            // Both ranges are checked against Size in bytes before any pointer arithmetic is done.
            if (srcOffset + count > src.Size)
            {
                throw new ArgumentException(ContainersImplementationLocalization.CombinationOfByteLengthAndSourceByteOffsetExceedsTheLengthOfTheSourceBuffer);
            }

            if (dstOffset + count > dst.Size)
            {
                throw new ArgumentException(ContainersImplementationLocalization.CombinationOfByteLengthAndDestinationByteOffsetExceedsTheLengthOfTheDestinationBuffer);
            }

            // Each range is half-open, from start up to but not including start + count.
            IntPtr dstStart = IntPtr.Add(dst.Ptr, dstOffset);
            IntPtr dstEnd = IntPtr.Add(dstStart, count);
            IntPtr srcStart = IntPtr.Add(src.Ptr, srcOffset);
            IntPtr srcEnd = IntPtr.Add(srcStart, count);

            UIntPtr countUIntPtr = new UIntPtr((uint)count);
            // memcpy is undefined for overlapping ranges, so it is used only when the ranges lie
            // strictly apart. Ranges that merely touch, such as source bytes 0 to 99 with the
            // destination starting at byte 100, also go to memmove, which handles any overlap.
            if (srcEnd.ToInt64() < dstStart.ToInt64() || dstEnd.ToInt64() < srcStart.ToInt64())
            {
                NativeMethods.MemCpy(dstStart, srcStart, countUIntPtr);
            }
            else
            {
                NativeMethods.MemMove(dstStart, srcStart, countUIntPtr);
            }
        }
    }
}

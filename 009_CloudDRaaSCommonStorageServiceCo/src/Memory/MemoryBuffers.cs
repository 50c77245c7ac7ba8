/*
 * Wraps blocks of unmanaged memory as typed, indexable sequences of ten fixed-size record types,
 * with one TypedBuffer<T> subclass per type. Each class can be created in three ways: over raw
 * memory with an IMemoryAllocator, over a managed array, or as a window into another IBuffer.
 * Every constructor passes the class's own ElementSizeStatic so the base knows the element stride.
 * Reads and writes go through the indexer to private GetValue and SetValue, which treat the base's
 * Ptr as a T* and move whole structs by value. Enumeration walks the indices lazily, ToArray
 * block-copies Size bytes into a pinned new array, and the memory's lifetime stays with the base
 * class that every Dispose override defers to.
 */
using Replay.Common.Containers.Contracts.Memory;
using Replay.Common.Containers.Implementation.Memory;
using System;
using System.Collections.Generic;
using Cloud.DRaaS.Common.Contracts.Nas.Internals;
using Cloud.DRaaS.Common.Contracts.Storage;
using Cloud.DRaaS.Common.StorageService.Common.Contracts;
using Replay.Common.Containers.Implementation.Buffers;

namespace Cloud.DRaaS.Common.StorageService.Common.Memory
{
    /// <summary>
    /// Typed access to CachedIndexFileEntry records that sit in memory reached through the base's
    /// Ptr, one fixed-size struct per slot.
    /// </summary>
    public class CachedIndexFileEntryBuffer : TypedBuffer<StorageService.Common.Contracts.CachedIndexFileEntry>
    {
        /// <summary>
        /// Buffer over memory that already exists. The memory, elementCount and this type's element
        /// size go to the base together. The compiler fills the three caller-info parameters with
        /// the creating call site unless the caller passes them, and they are forwarded unchanged.
        /// </summary>
        public CachedIndexFileEntryBuffer(IMemoryAllocator memoryAllocator, IntPtr memory, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(memoryAllocator, memory, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Buffer built from a managed array, whose handling is decided in the base. Nothing in
        /// this constructor compares elementCount with array.Length, so keeping the count within
        /// the array is up to the caller.
        /// </summary>
        public CachedIndexFileEntryBuffer(IMemoryAllocator memoryAllocator, CachedIndexFileEntry[] array, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(memoryAllocator, array, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Window into an existing buffer, described by elementOffset and elementCount. Both are
        /// interpreted by the base, which also receives this type's element size so it can turn
        /// them into byte positions.
        /// </summary>
        public CachedIndexFileEntryBuffer(IBuffer other, uint elementOffset, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(other, elementOffset, elementCount, ElementSizeStatic,callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Byte size of one CachedIndexFileEntry as laid out in memory, taken with the unsafe
        /// sizeof operator. It is the stride each constructor passes to the base and the step
        /// GetValue and SetValue move by. sizeof on a type only compiles for unmanaged types, so
        /// the entry must be a struct without reference fields.
        /// </summary>
        unsafe public static UInt32 ElementSizeStatic { get { return (UInt32)sizeof(StorageService.Common.Contracts.CachedIndexFileEntry); } }

        /// <summary>
        /// A get returns a copy of the struct in that slot, so changing a field on the returned
        /// value leaves the buffer unchanged; assign it back through the setter to store it. The
        /// index becomes a raw pointer offset, so it must lie in 0..ElementCount-1.
        /// </summary>
        public override StorageService.Common.Contracts.CachedIndexFileEntry this[int index] { get { return GetValue(index); } set { SetValue(value, index); } }

        /// <summary>
        /// Deferred iterator: nothing is read until MoveNext. Each element is copied out only when
        /// the loop reaches it, so setter writes to slots not yet reached are seen by the running
        /// enumeration.
        /// </summary>
        public override IEnumerator<StorageService.Common.Contracts.CachedIndexFileEntry> GetEnumerator()
        {
            // An ElementCount of zero ends the loop before any read, giving an empty sequence.
            for (int i = 0; i < ElementCount; ++i)
            {
                yield return GetValue(i);
            }
        }

        /// <summary>
        /// Copies the whole buffer into a new managed array with one block copy instead of element
        /// by element.
        /// </summary>
        public override StorageService.Common.Contracts.CachedIndexFileEntry[] ToArray()
        {
            StorageService.Common.Contracts.CachedIndexFileEntry[] ret = new StorageService.Common.Contracts.CachedIndexFileEntry[ElementCount];

            // The array is pinned so the garbage collector cannot move it while MemoryCopy writes
            // through container.Ptr. The using block releases the pin as soon as the copy ends.
            using (var container = ret.Pin())
            {
                // Size bytes move from Ptr into the array, which holds ElementCount times
                // ElementSizeStatic bytes. With 4 elements of 16 bytes, the array has 64 bytes, so
                // Size must not exceed 64 for the copy to stay inside it.
                MemoryHelpers.MemoryCopy(Ptr, container.Ptr, Size);
            }

            return ret;
        }

        /// <summary>
        /// Adds no cleanup of its own, and the memory stays the base's responsibility.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Treats Ptr as the start of a CachedIndexFileEntry array, so element i begins at Ptr plus
        /// i times ElementSizeStatic bytes. If an entry were 24 bytes, index 3 would read bytes 72
        /// through 95.
        /// </summary>
        unsafe private StorageService.Common.Contracts.CachedIndexFileEntry GetValue(int index)
        {
            return ((StorageService.Common.Contracts.CachedIndexFileEntry*)Ptr.ToPointer())[index];
        }

        /// <summary>
        /// Writes the whole struct into the slot, replacing every field of the entry that was
        /// there.
        /// </summary>
        unsafe private void SetValue(StorageService.Common.Contracts.CachedIndexFileEntry value, int index)
        {
            ((StorageService.Common.Contracts.CachedIndexFileEntry*)Ptr.ToPointer())[index] = value;
        }
    }

    /// <summary>
    /// Typed access to BlockDescriptor structs in unmanaged memory, built exactly like the buffer
    /// above but with its own element size.
    /// </summary>
    public class BlockDescriptorBuffer : TypedBuffer<BlockDescriptor>
    {
        /// <summary>
        /// Wraps memory handed in as an IntPtr. Its byte length is understood by the base from
        /// elementCount and ElementSizeStatic, and the caller-info arguments record where the
        /// buffer was made.
        /// </summary>
        public BlockDescriptorBuffer(IMemoryAllocator memoryAllocator, IntPtr memory, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(memoryAllocator, memory, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Starts from a BlockDescriptor array. Only the array, count and element size reach the
        /// base, and this constructor leaves the array itself untouched.
        /// </summary>
        public BlockDescriptorBuffer(IMemoryAllocator memoryAllocator, BlockDescriptor[] array, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(memoryAllocator, array, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Views part of another IBuffer as BlockDescriptor elements. The other buffer may hold any
        /// element type, because this class supplies its own stride to the base.
        /// </summary>
        public BlockDescriptorBuffer(IBuffer other, uint elementOffset, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(other, elementOffset, elementCount, ElementSizeStatic,callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Stride in bytes of one BlockDescriptor. Because it comes from sizeof, it follows the
        /// struct's layout, including any padding the runtime adds.
        /// </summary>
        unsafe public static UInt32 ElementSizeStatic { get { return (UInt32)sizeof(BlockDescriptor); } }

        /// <summary>
        /// Indexing goes straight to memory through pointer arithmetic. A negative index or one at
        /// or past ElementCount addresses bytes outside the buffer.
        /// </summary>
        public override BlockDescriptor this[int index] { get { return GetValue(index); } set { SetValue(value, index); } }

        /// <summary>
        /// Yields copies of the descriptors in index order, from 0 up to one less than
        /// ElementCount.
        /// </summary>
        public override IEnumerator<BlockDescriptor> GetEnumerator()
        {
            for (int i = 0; i < ElementCount; ++i)
            {
                yield return GetValue(i);
            }
        }

        /// <summary>
        /// Produces an independent managed copy. Later setter writes to the buffer do not reach the
        /// returned array, and changes to the array do not reach the buffer.
        /// </summary>
        public override BlockDescriptor[] ToArray()
        {
            BlockDescriptor[] ret = new BlockDescriptor[ElementCount];

            // Pinning fixes the array's address for the raw copy, and disposing the container
            // unpins it even if the copy throws.
            using (var container = ret.Pin())
            {
                // One bulk copy of Size bytes from the buffer's start. For 10 descriptors of 8
                // bytes, the array spans 80 bytes.
                MemoryHelpers.MemoryCopy(Ptr, container.Ptr, Size);
            }

            return ret;
        }

        /// <summary>
        /// Pure pass-through to the base; the disposing flag is forwarded as received.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reads slot index as a BlockDescriptor by offsetting a typed pointer from Ptr. The struct
        /// is copied out by value.
        /// </summary>
        unsafe private BlockDescriptor GetValue(int index)
        {
            return ((BlockDescriptor*)Ptr.ToPointer())[index];
        }

        /// <summary>
        /// Stores a full BlockDescriptor value at slot index, overwriting it in place.
        /// </summary>
        unsafe private void SetValue(BlockDescriptor value, int index)
        {
            ((BlockDescriptor*)Ptr.ToPointer())[index] = value;
        }
    }

    /// <summary>
    /// Typed access to a run of BlockNumber values held in unmanaged memory.
    /// </summary>
    public class BlockNumberBuffer : TypedBuffer<BlockNumber>
    {
        /// <summary>
        /// Constructor over existing memory. The caller-info parameters default to the call site
        /// and travel to the base with the memory, the count and this element size.
        /// </summary>
        public BlockNumberBuffer(IMemoryAllocator memoryAllocator, IntPtr memory, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(memoryAllocator, memory, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Constructor over a BlockNumber array with an explicit elementCount, which may differ
        /// from the array's length, since no comparison is made here.
        /// </summary>
        public BlockNumberBuffer(IMemoryAllocator memoryAllocator, BlockNumber[] array, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(memoryAllocator, array, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Constructor that reinterprets part of another buffer as BlockNumber elements, with the
        /// offset and count applied by the base.
        /// </summary>
        public BlockNumberBuffer(IBuffer other, uint elementOffset, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(other, elementOffset, elementCount, ElementSizeStatic,callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Byte size of one BlockNumber, fixed for the lifetime of the process and shared by all
        /// instances.
        /// </summary>
        unsafe public static UInt32 ElementSizeStatic { get { return (UInt32)sizeof(BlockNumber); } }

        /// <summary>
        /// Copies in and out whole BlockNumber structs; the index must be within 0..ElementCount-1
        /// because no range is applied before the pointer offset.
        /// </summary>
        public override BlockNumber this[int index] { get { return GetValue(index); } set { SetValue(value, index); } }

        /// <summary>
        /// Each step reads a fresh copy of the next BlockNumber from memory as enumeration
        /// advances.
        /// </summary>
        public override IEnumerator<BlockNumber> GetEnumerator()
        {
            for (int i = 0; i < ElementCount; ++i)
            {
                yield return GetValue(i);
            }
        }

        /// <summary>
        /// Snapshot of every BlockNumber in the buffer as a managed array of ElementCount elements.
        /// </summary>
        public override BlockNumber[] ToArray()
        {
            BlockNumber[] ret = new BlockNumber[ElementCount];

            // The pin keeps the destination address stable for the duration of the unmanaged copy.
            using (var container = ret.Pin())
            {
                // Copies Size bytes in one call. With 1000 elements of 8 bytes, the destination
                // holds 8000 bytes.
                MemoryHelpers.MemoryCopy(Ptr, container.Ptr, Size);
            }

            return ret;
        }

        /// <summary>
        /// No extra state to release here; the base does all disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Typed pointer read: Ptr is cast to BlockNumber* and indexed, so the byte offset is index
        /// times sizeof(BlockNumber).
        /// </summary>
        unsafe private BlockNumber GetValue(int index)
        {
            return ((BlockNumber*)Ptr.ToPointer())[index];
        }

        /// <summary>
        /// Typed pointer write of one BlockNumber at the given index.
        /// </summary>
        unsafe private void SetValue(BlockNumber value, int index)
        {
            ((BlockNumber*)Ptr.ToPointer())[index] = value;
        }
    }

    /// <summary>
    /// Typed access to DedupeBlockMetadata structs laid out back to back in unmanaged memory.
    /// </summary>
    public class DedupeBlockMetadataBuffer : TypedBuffer<DedupeBlockMetadata>
    {
        /// <summary>
        /// Wraps raw memory. The base gets this type's ElementSizeStatic along with the count and
        /// the creating call site.
        /// </summary>
        public DedupeBlockMetadataBuffer(IMemoryAllocator memoryAllocator, IntPtr memory, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(memoryAllocator, memory, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Builds the buffer from a DedupeBlockMetadata array. elementCount is passed through as
        /// given rather than taken from the array.
        /// </summary>
        public DedupeBlockMetadataBuffer(IMemoryAllocator memoryAllocator, DedupeBlockMetadata[] array, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(memoryAllocator, array, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Slice of another buffer read as DedupeBlockMetadata; element size and offset arithmetic
        /// are left to the base.
        /// </summary>
        public DedupeBlockMetadataBuffer(IBuffer other, uint elementOffset, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(other, elementOffset, elementCount, ElementSizeStatic,callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// sizeof of the metadata struct, so the stride always matches the struct's current layout.
        /// </summary>
        unsafe public static UInt32 ElementSizeStatic { get { return (UInt32)sizeof(DedupeBlockMetadata); } }

        /// <summary>
        /// Returns a copy, so a field set on the returned metadata changes nothing in memory until
        /// the value is assigned back through this indexer.
        /// </summary>
        public override DedupeBlockMetadata this[int index] { get { return GetValue(index); } set { SetValue(value, index); } }

        /// <summary>
        /// Lazily yields each metadata entry in slot order; an empty buffer yields nothing.
        /// </summary>
        public override IEnumerator<DedupeBlockMetadata> GetEnumerator()
        {
            for (int i = 0; i < ElementCount; ++i)
            {
                yield return GetValue(i);
            }
        }

        /// <summary>
        /// Returns a managed copy of all metadata entries made with one block copy.
        /// </summary>
        public override DedupeBlockMetadata[] ToArray()
        {
            DedupeBlockMetadata[] ret = new DedupeBlockMetadata[ElementCount];

            // Pinned only for the copy, then released by the using block.
            using (var container = ret.Pin())
            {
                // Size bytes are copied from the buffer's start into the pinned array. Two 48-byte
                // entries, for example, fill a 96-byte array.
                MemoryHelpers.MemoryCopy(Ptr, container.Ptr, Size);
            }

            return ret;
        }

        /// <summary>
        /// Delegates disposal to the base with the same flag.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reads the entry at index by treating Ptr as an array of DedupeBlockMetadata.
        /// </summary>
        unsafe private DedupeBlockMetadata GetValue(int index)
        {
            return ((DedupeBlockMetadata*)Ptr.ToPointer())[index];
        }

        /// <summary>
        /// Writes a metadata struct into slot index, replacing the old one completely.
        /// </summary>
        unsafe private void SetValue(DedupeBlockMetadata value, int index)
        {
            ((DedupeBlockMetadata*)Ptr.ToPointer())[index] = value;
        }
    }
    //IndexFileEntryLightBuffer
    public class IndexFileEntryLightBuffer : TypedBuffer<IndexFileEntryLight>
    {
        /// <summary>
        /// Wraps existing memory as IndexFileEntryLight elements, forwarding memory, count, element
        /// size and caller info to the base.
        /// </summary>
        public IndexFileEntryLightBuffer(IMemoryAllocator memoryAllocator, IntPtr memory, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(memoryAllocator, memory, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Array-based constructor for IndexFileEntryLight; elementCount is forwarded without
        /// checking it against the array.
        /// </summary>
        public IndexFileEntryLightBuffer(IMemoryAllocator memoryAllocator, IndexFileEntryLight[] array, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(memoryAllocator, array, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Reads part of another buffer as IndexFileEntryLight elements, using this type's size as
        /// the stride.
        /// </summary>
        public IndexFileEntryLightBuffer(IBuffer other, uint elementOffset, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(other, elementOffset, elementCount, ElementSizeStatic,callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Byte size of one IndexFileEntryLight, kept apart from IndexFileEntry's size because the
        /// two structs are separate types.
        /// </summary>
        unsafe public static UInt32 ElementSizeStatic { get { return (UInt32)sizeof(IndexFileEntryLight); } }

        /// <summary>
        /// Value-copy indexer over raw memory; indices outside 0..ElementCount-1 reach memory
        /// beyond the buffer.
        /// </summary>
        public override IndexFileEntryLight this[int index] { get { return GetValue(index); } set { SetValue(value, index); } }

        /// <summary>
        /// Reads entries one at a time as the consumer advances, not all at once.
        /// </summary>
        public override IEnumerator<IndexFileEntryLight> GetEnumerator()
        {
            for (int i = 0; i < ElementCount; ++i)
            {
                yield return GetValue(i);
            }
        }

        /// <summary>
        /// Copies the light entries into a fresh managed array sized to ElementCount.
        /// </summary>
        public override IndexFileEntryLight[] ToArray()
        {
            IndexFileEntryLight[] ret = new IndexFileEntryLight[ElementCount];

            // The array's address must not move while the copy writes through its pointer, which
            // is why it is pinned here.
            using (var container = ret.Pin())
            {
                // Bulk copy of Size bytes. With 5 entries of 12 bytes, the array has 60 bytes of
                // room.
                MemoryHelpers.MemoryCopy(Ptr, container.Ptr, Size);
            }

            return ret;
        }

        /// <summary>
        /// Nothing of its own to dispose; calls straight through to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Computes the entry's address as Ptr plus index times sizeof(IndexFileEntryLight) and
        /// copies it out.
        /// </summary>
        unsafe private IndexFileEntryLight GetValue(int index)
        {
            return ((IndexFileEntryLight*)Ptr.ToPointer())[index];
        }

        /// <summary>
        /// Copies the given entry into memory at slot index.
        /// </summary>
        unsafe private void SetValue(IndexFileEntryLight value, int index)
        {
            ((IndexFileEntryLight*)Ptr.ToPointer())[index] = value;
        }
    }

    /// <summary>
    /// Typed access to IndexFileEntry structs stored contiguously in unmanaged memory.
    /// </summary>
    public class IndexFileEntryBuffer : TypedBuffer<IndexFileEntry>
    {
        /// <summary>
        /// Wraps raw memory as IndexFileEntry elements. The caller-info defaults let the base know
        /// which call created the buffer.
        /// </summary>
        public IndexFileEntryBuffer(IMemoryAllocator memoryAllocator, IntPtr memory, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(memoryAllocator, memory, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Array-backed IndexFileEntry buffer. The count comes from the caller, not from
        /// array.Length.
        /// </summary>
        public IndexFileEntryBuffer(IMemoryAllocator memoryAllocator, IndexFileEntry[] array, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(memoryAllocator, array, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// View over another buffer read as IndexFileEntry elements, with this class's stride
        /// applied by the base.
        /// </summary>
        public IndexFileEntryBuffer(IBuffer other, uint elementOffset, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(other, elementOffset, elementCount, ElementSizeStatic,callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Per-element byte size for IndexFileEntry, taken from its unmanaged layout.
        /// </summary>
        unsafe public static UInt32 ElementSizeStatic { get { return (UInt32)sizeof(IndexFileEntry); } }

        /// <summary>
        /// Get copies an IndexFileEntry out and set copies one in; the index is not range-limited
        /// before the pointer offset.
        /// </summary>
        public override IndexFileEntry this[int index] { get { return GetValue(index); } set { SetValue(value, index); } }

        /// <summary>
        /// Deferred enumeration from index 0, reading each entry only when it is requested.
        /// </summary>
        public override IEnumerator<IndexFileEntry> GetEnumerator()
        {
            for (int i = 0; i < ElementCount; ++i)
            {
                yield return GetValue(i);
            }
        }

        /// <summary>
        /// Full managed copy of the buffer's IndexFileEntry elements.
        /// </summary>
        public override IndexFileEntry[] ToArray()
        {
            IndexFileEntry[] ret = new IndexFileEntry[ElementCount];

            // Pins the destination so its pointer stays valid during MemoryCopy.
            using (var container = ret.Pin())
            {
                // Moves Size bytes at once. Three entries of 32 bytes need a 96-byte destination.
                MemoryHelpers.MemoryCopy(Ptr, container.Ptr, Size);
            }

            return ret;
        }

        /// <summary>
        /// Passes disposal to the base unchanged.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Pointer read of one IndexFileEntry at index, returned as a copy.
        /// </summary>
        unsafe private IndexFileEntry GetValue(int index)
        {
            return ((IndexFileEntry*)Ptr.ToPointer())[index];
        }

        /// <summary>
        /// Pointer write of one IndexFileEntry at index.
        /// </summary>
        unsafe private void SetValue(IndexFileEntry value, int index)
        {
            ((IndexFileEntry*)Ptr.ToPointer())[index] = value;
        }
    }

    /// <summary>
    /// Typed access to MissingBlockDescriptor structs held in unmanaged memory.
    /// </summary>
    public class MissingBlockDescriptorBuffer : TypedBuffer<MissingBlockDescriptor>
    {
        /// <summary>
        /// Raw-memory constructor; the base receives this type's size so it can relate elementCount
        /// to bytes.
        /// </summary>
        public MissingBlockDescriptorBuffer(IMemoryAllocator memoryAllocator, IntPtr memory, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(memoryAllocator, memory, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Array constructor for MissingBlockDescriptor; the array and count pass straight to the
        /// base.
        /// </summary>
        public MissingBlockDescriptorBuffer(IMemoryAllocator memoryAllocator, MissingBlockDescriptor[] array, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(memoryAllocator, array, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Window into another buffer read as MissingBlockDescriptor elements, starting at
        /// elementOffset.
        /// </summary>
        public MissingBlockDescriptorBuffer(IBuffer other, uint elementOffset, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(other, elementOffset, elementCount, ElementSizeStatic,callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Byte size of a single MissingBlockDescriptor, from sizeof.
        /// </summary>
        unsafe public static UInt32 ElementSizeStatic { get { return (UInt32)sizeof(MissingBlockDescriptor); } }

        /// <summary>
        /// Copies whole descriptors; mutate a returned copy and set it back to change the buffer.
        /// </summary>
        public override MissingBlockDescriptor this[int index] { get { return GetValue(index); } set { SetValue(value, index); } }

        /// <summary>
        /// Yields descriptors in slot order, each read at the moment it is reached.
        /// </summary>
        public override IEnumerator<MissingBlockDescriptor> GetEnumerator()
        {
            for (int i = 0; i < ElementCount; ++i)
            {
                yield return GetValue(i);
            }
        }

        /// <summary>
        /// Managed snapshot of all descriptors, taken with a single block copy.
        /// </summary>
        public override MissingBlockDescriptor[] ToArray()
        {
            MissingBlockDescriptor[] ret = new MissingBlockDescriptor[ElementCount];

            // Keeps the array in place while unmanaged code writes into it.
            using (var container = ret.Pin())
            {
                // Copies Size bytes from the start of this buffer's memory into the array.
                MemoryHelpers.MemoryCopy(Ptr, container.Ptr, Size);
            }

            return ret;
        }

        /// <summary>
        /// Base handles all disposal for this buffer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Casts Ptr to MissingBlockDescriptor* and reads element index.
        /// </summary>
        unsafe private MissingBlockDescriptor GetValue(int index)
        {
            return ((MissingBlockDescriptor*)Ptr.ToPointer())[index];
        }

        /// <summary>
        /// Stores a descriptor value at element index, replacing the previous bytes.
        /// </summary>
        unsafe private void SetValue(MissingBlockDescriptor value, int index)
        {
            ((MissingBlockDescriptor*)Ptr.ToPointer())[index] = value;
        }
    }

    /// <summary>
    /// Typed access to NasDedupeKey structs held contiguously in unmanaged memory.
    /// </summary>
    public class NasDedupeKeyBuffer : TypedBuffer<NasDedupeKey>
    {
        /// <summary>
        /// Raw-memory constructor for dedupe keys, forwarding count, stride and caller info.
        /// </summary>
        public NasDedupeKeyBuffer(IMemoryAllocator memoryAllocator, IntPtr memory, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(memoryAllocator, memory, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Builds a key buffer from a NasDedupeKey array and a caller-chosen count.
        /// </summary>
        public NasDedupeKeyBuffer(IMemoryAllocator memoryAllocator, NasDedupeKey[] array, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(memoryAllocator, array, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Reads part of another buffer as NasDedupeKey values using this type's stride.
        /// </summary>
        public NasDedupeKeyBuffer(IBuffer other, uint elementOffset, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(other, elementOffset, elementCount, ElementSizeStatic,callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Byte width of one NasDedupeKey, as the runtime lays it out.
        /// </summary>
        unsafe public static UInt32 ElementSizeStatic { get { return (UInt32)sizeof(NasDedupeKey); } }

        /// <summary>
        /// Each access copies a full key between memory and the caller; keep index in
        /// 0..ElementCount-1.
        /// </summary>
        public override NasDedupeKey this[int index] { get { return GetValue(index); } set { SetValue(value, index); } }

        /// <summary>
        /// Lazily yields each key in index order.
        /// </summary>
        public override IEnumerator<NasDedupeKey> GetEnumerator()
        {
            for (int i = 0; i < ElementCount; ++i)
            {
                yield return GetValue(i);
            }
        }

        /// <summary>
        /// Copies all keys out to a new managed array.
        /// </summary>
        public override NasDedupeKey[] ToArray()
        {
            NasDedupeKey[] ret = new NasDedupeKey[ElementCount];

            // The pin holds the array still for the raw copy and is released right after it.
            using (var container = ret.Pin())
            {
                // One copy of Size bytes; eight 16-byte keys fill a 128-byte array.
                MemoryHelpers.MemoryCopy(Ptr, container.Ptr, Size);
            }

            return ret;
        }

        /// <summary>
        /// Defers disposal entirely to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reads the key at index by offsetting a NasDedupeKey pointer from Ptr.
        /// </summary>
        unsafe private NasDedupeKey GetValue(int index)
        {
            return ((NasDedupeKey*)Ptr.ToPointer())[index];
        }

        /// <summary>
        /// Writes the key into slot index in place.
        /// </summary>
        unsafe private void SetValue(NasDedupeKey value, int index)
        {
            ((NasDedupeKey*)Ptr.ToPointer())[index] = value;
        }
    }

    /// <summary>
    /// Typed access to NasRecordId values in unmanaged memory.
    /// </summary>
    public class NasRecordIdBuffer : TypedBuffer<NasRecordId>
    {
        /// <summary>
        /// Raw-memory constructor for record ids; element size and caller info travel with it to
        /// the base.
        /// </summary>
        public NasRecordIdBuffer(IMemoryAllocator memoryAllocator, IntPtr memory, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(memoryAllocator, memory, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Builds a record-id buffer from an array, with elementCount supplied by the caller.
        /// </summary>
        public NasRecordIdBuffer(IMemoryAllocator memoryAllocator, NasRecordId[] array, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(memoryAllocator, array, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// View of another buffer read as NasRecordId values.
        /// </summary>
        public NasRecordIdBuffer(IBuffer other, uint elementOffset, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(other, elementOffset, elementCount, ElementSizeStatic,callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// sizeof(NasRecordId), the step between neighbouring ids in memory.
        /// </summary>
        unsafe public static UInt32 ElementSizeStatic { get { return (UInt32)sizeof(NasRecordId); } }

        /// <summary>
        /// Reads and writes ids by value through pointer offsets, so the index must stay within the
        /// element count.
        /// </summary>
        public override NasRecordId this[int index] { get { return GetValue(index); } set { SetValue(value, index); } }

        /// <summary>
        /// Enumerates ids lazily, reading each one as it is reached.
        /// </summary>
        public override IEnumerator<NasRecordId> GetEnumerator()
        {
            for (int i = 0; i < ElementCount; ++i)
            {
                yield return GetValue(i);
            }
        }

        /// <summary>
        /// Copies every id into a new managed array.
        /// </summary>
        public override NasRecordId[] ToArray()
        {
            NasRecordId[] ret = new NasRecordId[ElementCount];

            // Pinned so the raw copy has a fixed destination address.
            using (var container = ret.Pin())
            {
                // Copies Size bytes from the buffer's start; six 8-byte ids make a 48-byte array.
                MemoryHelpers.MemoryCopy(Ptr, container.Ptr, Size);
            }

            return ret;
        }

        /// <summary>
        /// No disposal work beyond the base's.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Pointer read of the id at index.
        /// </summary>
        unsafe private NasRecordId GetValue(int index)
        {
            return ((NasRecordId*)Ptr.ToPointer())[index];
        }

        /// <summary>
        /// Pointer write of an id at index.
        /// </summary>
        unsafe private void SetValue(NasRecordId value, int index)
        {
            ((NasRecordId*)Ptr.ToPointer())[index] = value;
        }
    }

    /// <summary>
    /// Typed access to NasRecordMetadata structs held in unmanaged memory.
    /// </summary>
    public class NasRecordMetadataBuffer : TypedBuffer<NasRecordMetadata>
    {
        /// <summary>
        /// Raw-memory constructor, forwarding memory, count, this type's size and the creating call
        /// site.
        /// </summary>
        public NasRecordMetadataBuffer(IMemoryAllocator memoryAllocator, IntPtr memory, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(memoryAllocator, memory, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Array-based constructor for record metadata; nothing here checks the count against the
        /// array.
        /// </summary>
        public NasRecordMetadataBuffer(IMemoryAllocator memoryAllocator, NasRecordMetadata[] array, uint elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0
            ) : base(memoryAllocator, array, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// View over another buffer. offset goes to the base in the same position that the other
        /// view constructors use for elementOffset, and elementCount is declared as UInt32, the
        /// same type as uint.
        /// </summary>
        public NasRecordMetadataBuffer(IBuffer other, UInt32 offset, UInt32 elementCount,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = null,
            [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null,
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0) :
            base(other, offset, elementCount, ElementSizeStatic, callerMemberName, callerFilePath, callerLineNumber)
        {
        }

        /// <summary>
        /// Byte size of a NasRecordMetadata, used as the stride for all offsets in this buffer.
        /// </summary>
        unsafe public static UInt32 ElementSizeStatic { get { return (UInt32)sizeof(NasRecordMetadata); } }

        /// <summary>
        /// Value-copy indexer; a changed copy only reaches memory when it is assigned back here.
        /// </summary>
        public override NasRecordMetadata this[int index] { get { return GetValue(index); } set { SetValue(value, index); } }

        /// <summary>
        /// Yields metadata entries one by one in index order.
        /// </summary>
        public override IEnumerator<NasRecordMetadata> GetEnumerator()
        {
            for (int i = 0; i < ElementCount; ++i)
            {
                yield return GetValue(i);
            }
        }

        /// <summary>
        /// Managed copy of all metadata entries in the buffer.
        /// </summary>
        public override NasRecordMetadata[] ToArray()
        {
            NasRecordMetadata[] ret = new NasRecordMetadata[ElementCount];

            // Pins the new array for the length of the unmanaged copy.
            using (var container = ret.Pin())
            {
                // One block copy of Size bytes into the array; four 40-byte entries need 160
                // bytes.
                MemoryHelpers.MemoryCopy(Ptr, container.Ptr, Size);
            }

            return ret;
        }

        /// <summary>
        /// Forwards disposal to the base unchanged.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reads the metadata at index through a typed pointer built from Ptr.
        /// </summary>
        unsafe private NasRecordMetadata GetValue(int index)
        {
            return ((NasRecordMetadata*)Ptr.ToPointer())[index];
        }

        /// <summary>
        /// Writes a metadata struct into slot index, overwriting the whole entry.
        /// </summary>
        unsafe private void SetValue(NasRecordMetadata value, int index)
        {
            ((NasRecordMetadata*)Ptr.ToPointer())[index] = value;
        }
    }
}

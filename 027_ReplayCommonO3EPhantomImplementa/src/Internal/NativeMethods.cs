/*
 * Declares the P/Invoke entry points into the C runtime memcpy and two native libraries: one
 * converts and transforms record buffers through a pipeline handle, the other provides a
 * disk-based LRU cache, a registry service and a sparse write buffer. Native objects follow a
 * create/use/destroy pattern: a Create function hands back an opaque IntPtr through an out or ref
 * parameter, most later calls pass that handle as their last argument, and the matching Destroy
 * function takes it back. The non-void functions report an int status instead of throwing, so each
 * result is left for the caller to check.
 */
using System;
using System.Runtime.InteropServices;

namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    /// <summary>
    /// Every member is extern and nothing here holds a native handle, so releasing what the Create
    /// functions return falls to the callers.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Native libraries are bound lazily on the first call into one of their entry points, so a
        /// missing library surfaces as DllNotFoundException at that call, not when this class is
        /// loaded.
        /// </summary>
        private const String LibO3eRecordProcessingPipeline = "libo3e.pipeline";
        private const String LibO3EUtils = "O3E.Utils.dll";

        /// <summary>
        /// Binds memcpy with Cdecl, the C runtime's convention; count is UIntPtr so it matches
        /// size_t's width in both 32- and 64-bit processes. As with memcpy itself, no bounds are
        /// checked and source and destination must not overlap.
        /// </summary>
        [DllImport("msvcrt.dll", EntryPoint = "memcpy", CallingConvention = CallingConvention.Cdecl)]
        public static extern void MemCpy(IntPtr dest,
                                         IntPtr src,
                                         UIntPtr count);

        /// <summary>
        /// Converts between a combined data buffer and separate raw-data and metadata buffers for
        /// blocksCount blocks; only the count crosses the boundary, so the caller must size all
        /// three buffers for it.
        /// </summary>
        [DllImport(LibO3eRecordProcessingPipeline)]
        public static extern void O3EAPI_DataBufferFromRawDataAndMetadata(IntPtr rawData,
                                                                          IntPtr metadata,
                                                                          IntPtr outData,
                                                                          uint   blocksCount);

        /// <summary>
        /// Reverse direction of the previous call, keeping the same pointer order: raw data,
        /// metadata, then the combined buffer.
        /// </summary>
        [DllImport(LibO3eRecordProcessingPipeline)]
        public static extern void O3EAPI_DataBufferToRawDataAndMetadata(IntPtr rawData,
                                                                        IntPtr metadata,
                                                                        IntPtr inData,
                                                                        uint   blocksCount);

        [DllImport(LibO3eRecordProcessingPipeline)]
        public static extern void O3EAPI_DataBufferToRawDataAndMetadataDvmStyle(IntPtr rawData,
                                                                                IntPtr metadata,
                                                                                IntPtr inData,
                                                                                uint   blocksCount);

        /// <summary>
        /// Each Boolean is marshaled as one byte through UnmanagedType.I1; without it the marshaler
        /// would pass a four-byte Win32 BOOL, which does not match a one-byte C++ bool. key is a
        /// raw pointer, so its bytes must stay valid at least for the call, and the new pipeline
        /// handle comes back through the out parameter to be released with
        /// O3EAPI_DestroyRecordProcessingPipeline.
        /// </summary>
        [DllImport(LibO3eRecordProcessingPipeline)]
        public static extern int O3EAPI_CreateRecordProcessingPipeline([MarshalAs(UnmanagedType.I1)] Boolean compress,
                                                                       [MarshalAs(UnmanagedType.I1)] Boolean encrypt,
                                                                       IntPtr key,
                                                                       [MarshalAs(UnmanagedType.I1)] Boolean useOmp,
                                                                       [MarshalAs(UnmanagedType.I1)] Boolean workWithDvmRecordsInsteadOfO3E,
                                                                       [MarshalAs(UnmanagedType.I1)] Boolean sequential,
                                                                       UInt32 maxThreads,
                                                                       out IntPtr pipeline);

        /// <summary>
        /// After this call the pipeline handle no longer refers to a live object and must not be
        /// passed to any other pipeline function.
        /// </summary>
        [DllImport(LibO3eRecordProcessingPipeline)]
        public static extern int O3EAPI_DestroyRecordProcessingPipeline(IntPtr pipeline);

        /// <summary>
        /// No capacity is passed for processedRecordsBuffer or recordsMetadataBuffer, only
        /// recordsCount, so the caller must allocate both large enough for that many records.
        /// </summary>
        [DllImport(LibO3eRecordProcessingPipeline)]
        public static extern int O3EAPI_ProcessRecordsForWrite(IntPtr recordsBuffer,
                                                               IntPtr processedRecordsBuffer,
                                                               IntPtr recordsMetadataBuffer,
                                                               UInt32 recordsCount,
                                                               IntPtr pipeline);

        /// <summary>
        /// Same argument order as the write call, so callers can switch between the two by
        /// direction alone.
        /// </summary>
        [DllImport(LibO3eRecordProcessingPipeline)]
        public static extern int O3EAPI_ProcessRecordsForRead(IntPtr recordsBuffer,
                                                              IntPtr processedRecordsBuffer,
                                                              IntPtr recordsMetadataBuffer,
                                                              UInt32 recordsCount,
                                                              IntPtr pipeline);

        /// <summary>
        /// maxCheckResultCount tells the native side how many entries checkResultBuffer can hold,
        /// while the error total comes back separately through errorsCount.
        /// </summary>
        [DllImport(LibO3eRecordProcessingPipeline)]
        public static extern int O3EAPI_CheckRecordIntegrity(IntPtr recordsBuffer,
                                                             IntPtr recordsMetadataBuffer,
                                                             UInt32 recordsCount,
                                                             IntPtr checkResultBuffer,
                                                             UInt32 maxCheckResultCount,
                                                             out Int32 errorsCount,
                                                             IntPtr pipeline);

        /// <summary>
        /// cacheDirectory is marshaled as an ANSI string; BestFitMapping = false with
        /// ThrowOnUnmappableChar = true makes a path containing characters outside the ANSI code
        /// page throw instead of being replaced with a look-alike that would name a different
        /// directory. cache is ref rather than out, so the caller's current value is also passed in
        /// and must be initialized first.
        /// </summary>
        [DllImport(LibO3EUtils, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int O3EAPI_CreateLRUDiskBasedCache(UInt64 maxCacheSizeBytes,
                                                                UInt32 maxDataStoreSize,
                                                                [MarshalAs(UnmanagedType.LPStr)]
                                                                String cacheDirectory,
                                                                ref IntPtr cache);

        [DllImport(LibO3EUtils)]
        public static extern int O3EAPI_DestroyLRUDiskBasedCache(IntPtr cache);

        [DllImport(LibO3EUtils)]
        public static extern int O3EAPI_PutOneEntryToLRUDiskBasedCache(UInt64 key,
                                                                       IntPtr data,
                                                                       UInt32 length,
                                                                       IntPtr cache);

        /// <summary>
        /// Batch form of the single put: keys and lengths are caller-owned native memory for
        /// itemsCount items, and since only addresses cross, managed arrays must be pinned for the
        /// duration of the call.
        /// </summary>
        [DllImport(LibO3EUtils)]
        public static extern int O3EAPI_PutMultipleEntriesToLRUDiskBasedCache(IntPtr keys,
                                                                              IntPtr data,
                                                                              IntPtr lengths,
                                                                              UInt32 itemsCount,
                                                                              IntPtr cache);
        /// <summary>
        /// bufferLength is the capacity of data and cachedDataLength the size reported back; result
        /// is marshaled as a one-byte bool through UnmanagedType.U1 and reports the lookup outcome
        /// separately from the int status.
        /// </summary>
        [DllImport(LibO3EUtils)]
        public static extern int O3EAPI_GetOneEntryFromLRUDiskBasedCache(UInt64 key,
                                                                         IntPtr data,
                                                                         UInt32 bufferLength,
                                                                         out UInt32 cachedDataLength,
                                                                         [MarshalAs(UnmanagedType.U1)]
                                                                         out Boolean result,
                                                                         IntPtr cache);
        /// <summary>
        /// A single bufferLength is passed for the whole batch alongside the keys, data, lengths
        /// and results pointers, all of which the caller must size for itemsCount items.
        /// </summary>
        [DllImport(LibO3EUtils)]
        public static extern int O3EAPI_GetMultipleEntriesFromLRUDiskBasedCache(IntPtr keys,
                                                                                IntPtr data,
                                                                                IntPtr lengths,
                                                                                IntPtr results,
                                                                                UInt32 bufferLength,
                                                                                UInt32 itemsCount,
                                                                                IntPtr cache);
        /// <summary>
        /// Unlike the other cache calls, the handle comes first here; six counters return through
        /// out parameters in one call.
        /// </summary>
        [DllImport(LibO3EUtils)]
        public static extern int O3EAPI_GetStatsFromLRUDiskBasedCache(IntPtr     cache,
                                                                      out UInt64 hits,
                                                                      out UInt64 misses,
                                                                      out UInt64 entriesAdded,
                                                                      out UInt64 entriesRemoved,
                                                                      out UInt64 dataStoresAdded,
                                                                      out UInt64 dataStoresRemoved);
        /// <summary>
        /// registryKey is a plain Int32, so a managed hive or key value has to be cast to it; the
        /// service handle comes back through out and is released with
        /// O3EAPI_DestroyRegistryService.
        /// </summary>
        [DllImport(LibO3EUtils, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int O3EAPI_CreateRegistryServiceLocal(Int32 registryKey, out IntPtr registryService);

        /// <summary>
        /// CharSet.Unicode marshals machine, user, domain and password as UTF-16 wide strings, so
        /// the BestFitMapping and ThrowOnUnmappableChar settings, which only affect ANSI
        /// conversion, never come into play here.
        /// </summary>
        [DllImport(LibO3EUtils, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int O3EAPI_CreateRegistryServiceRemote(String machine,
                                                                    String user,
                                                                    String domain,
                                                                    String password,
                                                                    Int32 registryKey,
                                                                    out IntPtr registryService);

        [DllImport(LibO3EUtils, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int O3EAPI_DestroyRegistryService(IntPtr registryService);

        /// <summary>
        /// names and values come back from native code with count entries; they stay owned by the
        /// native side until handed to O3EAPI_FreeAfterRegistryServiceEnumValues, so they must be
        /// copied into managed strings before that call.
        /// </summary>
        [DllImport(LibO3EUtils, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int O3EAPI_RegistryServiceEnumValues(String path,
                                                                  out IntPtr names,
                                                                  out IntPtr values,
                                                                  out Int32 count,
                                                                  IntPtr registryService);

        /// <summary>
        /// Takes exactly the two pointers returned by the enumeration call, not copies of them or
        /// offsets into them.
        /// </summary>
        [DllImport(LibO3EUtils, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int O3EAPI_FreeAfterRegistryServiceEnumValues(IntPtr names,
                                                                           IntPtr values);

        [DllImport(LibO3EUtils, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int O3EAPI_RegistryServiceSetValue(String path,
                                                                String name,
                                                                String value,
                                                                IntPtr registryService);

        /// <summary>
        /// RegistryValueKind is an int-based enum, so the value type taken by
        /// IO3ERegistryService.CreateValue can be passed here with a cast.
        /// </summary>
        [DllImport(LibO3EUtils, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int O3EAPI_RegistryServiceCreateValue(String path,
                                                                   String name,
                                                                   String value,
                                                                   Int32 type,
                                                                   IntPtr registryService);

        /// <summary>
        /// The three callbacks are raw function pointers; a delegate turned into such a pointer,
        /// for example with Marshal.GetFunctionPointerForDelegate, must stay referenced for as long
        /// as the native buffer can call it, because the garbage collector does not see the native
        /// copy and a collected delegate leaves a dangling pointer.
        /// </summary>
        [DllImport(LibO3EUtils, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int O3EAPI_CreateSparseWriteBuffer(UInt32 blockSize,
                                                                UInt32 chunkSizeInBlocks,
                                                                UInt32 maxChunks,
                                                                UInt32 maxUnpersistedBytes,
                                                                IntPtr readCallback,
                                                                IntPtr writeCallback,
                                                                IntPtr flushCallback,
                                                                out IntPtr writeBuffer);

        [DllImport(LibO3EUtils, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int O3EAPI_DestroySparseWriteBuffer(IntPtr writeBuffer);

        /// <summary>
        /// length is UInt64 here while ISparseWriteBuffer.Write takes UInt32, so that interface's
        /// lengths widen without loss.
        /// </summary>
        [DllImport(LibO3EUtils, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int O3EAPI_WriteBufferWrite(UInt64 offset,
                                                         UInt64 length,
                                                         IntPtr buffer,
                                                         IntPtr writeBuffer);

        /// <summary>
        /// Same parameter order as the write call; buffer must have room for length bytes, since no
        /// separate capacity is passed.
        /// </summary>
        [DllImport(LibO3EUtils, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int O3EAPI_WriteBufferRead(UInt64 offset,
                                                        UInt64 length,
                                                        IntPtr buffer,
                                                        IntPtr writeBuffer);

        [DllImport(LibO3EUtils, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int O3EAPI_WriteBufferFlush(IntPtr writeBuffer);
    }

    //
    // Sparse Write Buffer native API callback declarations
    //

    public delegate UInt32 ReadCallback(UInt64 offset, UInt32 length, IntPtr buffer);
    
    /// <summary>
    /// Unlike ReadCallback, which returns a UInt32, this callback returns nothing. Neither delegate
    /// carries an UnmanagedFunctionPointer attribute, so pointers made from them use the platform
    /// default convention, StdCall on 32-bit Windows.
    /// </summary>
    public delegate void WriteCallback(UInt64 offset, UInt32 length, IntPtr buffer);
}

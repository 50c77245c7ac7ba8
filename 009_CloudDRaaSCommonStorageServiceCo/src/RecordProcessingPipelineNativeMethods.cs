/*
 * P/Invoke bindings to a native record processing pipeline, next to a byte-sized record type enum.
 * A pipeline handle comes out of CreateRecordProcessingPipeline through a ref IntPtr, is passed
 * last to each processing call, and is given back to DestroyRecordProcessingPipeline. All calls
 * return an Int32 status; each processing call also takes a per-record errors buffer, the record
 * count and the record size.
 */
using System;
using System.Runtime.InteropServices;

namespace Cloud.DRaaS.Common.StorageService.Common
{
  /// <summary>
  /// The record type:
  /// NONE is a null-like record
  /// NORMAL is what you have today
  /// UGLY is a variable size record
  /// </summary>
  public enum NasRecordType : byte
  {
    /// <summary>
    /// Zero value, so a default-initialized NasRecordType reads as None.
    /// </summary>
    None = 0,
    Normal = 1, // What we have today
    Ugly = 2    // Variable length
  }

  internal static class RecordProcessingPipelineNativeMethods
  {
    /// <summary>
    /// Library name only, so the runtime's native library search resolves it when a binding is
    /// first called.
    /// </summary>
    private const string RecordProcessingPipelineLibraryName = "RecordProcessingPipeline.dll";

    /// <summary>
    /// Bools marshal as one byte (UnmanagedType.I1) instead of the default four-byte BOOL, so the
    /// native side must take one-byte flags.
    /// </summary>
    [DllImport(RecordProcessingPipelineLibraryName)]
    public static extern Int32 CreateRecordProcessingPipeline([MarshalAs(UnmanagedType.I1)]bool compress, [MarshalAs(UnmanagedType.I1)]bool encrypt, [In]IntPtr key, [MarshalAs(UnmanagedType.I1)]bool useOmp, [MarshalAs(UnmanagedType.I1)]bool workWithDvmRecordsInsteadOfO3E, [MarshalAs(UnmanagedType.I1)]bool sequential, UInt32 maxThreads, [In, Out]ref IntPtr pipeline);

    [DllImport(RecordProcessingPipelineLibraryName)]
    public static extern Int32 DestroyRecordProcessingPipeline([In]IntPtr pipeline);

    [DllImport(RecordProcessingPipelineLibraryName)]
    public static extern Int32 ProcessRecordsForWrite([In]IntPtr recordsBuffer, [In, Out]IntPtr processedRecordsBuffer, [Out]IntPtr recordsMetadataBuffer, [In, Out]IntPtr perRecordErrorsBuffer, UInt32 recordsCount, UInt32 recordSize, [In]IntPtr pipeline);

    [DllImport(RecordProcessingPipelineLibraryName)]
    public static extern Int32 ProcessRecordsForRead([In]IntPtr recordsBuffer, [In, Out]IntPtr processedRecordsBuffer, [In]IntPtr recordsMetadataBuffer, [In, Out]IntPtr perRecordErrorsBuffer, UInt32 recordsCount, UInt32 recordSize, [In]IntPtr pipeline);

    [DllImport(RecordProcessingPipelineLibraryName)]
    public static extern Int32 CalculateDedupeKeys([In]IntPtr recordsBuffer, [Out]IntPtr dedupeKeysBuffer, [In, Out]IntPtr perRecordErrorsBuffer, UInt32 recordsCount, UInt32 recordSize, [In]IntPtr pipeline);

    [DllImport(RecordProcessingPipelineLibraryName)]
    public static extern Int32 ValidateChecksums([In]IntPtr recordsBuffer, [In]IntPtr recordsMetadataBuffer, [In, Out]IntPtr perRecordErrorsBuffer, UInt32 recordsCount, UInt32 recordSize, [In]IntPtr pipeline);
  }
}

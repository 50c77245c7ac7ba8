/*
 * Kinds of file handle, from None through writable, read-only, data, closing and memory-backed
 * read-write handles.
 */
namespace Cloud.DRaaS.Common.Contracts.Storage
{
    public enum FileHandleTypeInfo
    {
        None,
        WritableFileHandle,
        ReadOnlyFileHandle,
        DataFileHandle,
        BeingClosedFileHandle,
        ReadWriteDataFileOverMemory
    }
}

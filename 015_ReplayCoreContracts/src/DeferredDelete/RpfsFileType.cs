/*
 * Six Rpfs file kinds used by deferred delete, numbered from Root = 0 to Index = 5.
 */
namespace Replay.Core.Contracts.DeferredDelete
{
    public enum RpfsFileType
    {
        Root,
        Directory,
        Metadata,
        Specification,
        CustomMetadata,
        Index
    }
}

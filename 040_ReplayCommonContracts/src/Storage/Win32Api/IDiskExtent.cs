/*
 * One contiguous byte range on a numbered disk: start offset and length.
 */
namespace Replay.Common.Contracts.Storage.Win32Api
{
    public interface IDiskExtent
    {
        uint DiskNumber { get; }

        ulong StartingOffset { get; }

        ulong ExtentLength { get; }
    }
}

/*
 * A named file-system type that opens an IDiscFileSystem either from a logical volume or directly
 * from a sparse stream.
 */
namespace Replay.Common.Contracts.Virtualization.DiscUtilsWrapper
{
    public interface IFileSystemInfo
    {
        string Name { get; }

        IDiscFileSystem Open(ILogicalVolumeInfo logicalVolume);

        IDiscFileSystem Open(ISparseStream stream);
    }
}

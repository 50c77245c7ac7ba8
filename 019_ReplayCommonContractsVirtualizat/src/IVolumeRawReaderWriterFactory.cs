/*
 * Opens raw readers or writers for a volume by mount point, with a flag that chooses unbuffered
 * access.
 */
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Virtualization
{
    public interface IVolumeRawReaderWriterFactory
    {
        IVolumeRawReader OpenForRead(VolumeName mountPoint, bool unbuffered);
        IVolumeRawWriter OpenForWrite(VolumeName mountPoint, bool unbuffered);
    }
}

/*
 * Opens a virtual disk from a file path with the requested FileAccess.
 */
using System.IO;

namespace Replay.Common.Contracts.Virtualization.DiscUtilsWrapper
{
    public interface IVirtualDiskFactory
    {
        IVirtualDisk OpenDisk(string path, FileAccess fileAccess);
    }
}

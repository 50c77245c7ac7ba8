using System.Runtime.InteropServices;

namespace Replay.Common.Contracts.Win32Api.NativeTypes
{
    /// <summary>
    /// The quota and content indexing settings of a volume; FileSystemControlFlags holds the quota state.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FileFsControlInformation
    {
        public long FreeSpaceStartFiltering;
        public long FreeSpaceThreshold;
        public long FreeSpaceStopFiltering;
        public long DefaultQuotaThreshold;
        public long DefaultQuotaLimit;
        public uint FileSystemControlFlags;
    }
}

using System.Runtime.InteropServices;

namespace Replay.Common.Implementation.ReplayEngine.Message
{
    /// <summary>
    /// Represents data structure containing the version and size of the ReadFile metadata
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
    public struct ReadFileSystemMetadata
    {
        /// <summary>
        /// Version is sent along with the data so the receiver can check it understands the
        /// metadata format.
        /// </summary>
        public uint Version;
        public uint Size;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.U1)]
        public byte[] Padding;
    }
}

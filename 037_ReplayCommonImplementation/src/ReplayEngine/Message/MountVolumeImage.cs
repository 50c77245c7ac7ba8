using System.Runtime.InteropServices;

namespace Replay.Common.Implementation.ReplayEngine.Message
{
    /// <summary>
    /// Represents a common message structure used to mount volume images
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
    public struct MountVolumeImage
    {
        /// <summary>
        /// The ushort Flags is followed by a uint, so sequential layout inserts two alignment bytes
        /// before StartNumber.
        /// </summary>
        public uint Number;
        public uint IdLength;
        public ushort Flags;
        public uint StartNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24, ArraySubType = UnmanagedType.U1)]
        public byte[] Padding;
    }
}

using System.Runtime.InteropServices;

namespace Replay.Common.Implementation.ReplayEngine.Message
{
    /// <summary>
    /// Represents a common message structure shared by both read and write messages
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
    public struct ReadOrWrite
    {
        /// <summary>
        /// The offset is 64-bit but the length is 32-bit, so one request can never exceed
        /// uint.MaxValue bytes.
        /// </summary>
        public ulong ByteOffset;
        public uint ByteLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24, ArraySubType = UnmanagedType.U1)]
        public byte[] Padding;
    }

}

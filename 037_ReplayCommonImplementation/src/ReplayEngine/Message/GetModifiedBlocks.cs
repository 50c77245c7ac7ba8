using System.Runtime.InteropServices;

namespace Replay.Common.Implementation.ReplayEngine.Message
{
    /// <summary>
    /// Represents a common message structure used to retrieve modified blocks
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
    public struct GetModifiedBlocks
    {
        /// <summary>
        /// Together with Restart and Padding, this sizes the body to match the other fixed-size
        /// driver messages.
        /// </summary>
        public uint BlockCount;
        [MarshalAs(UnmanagedType.U1)]
        public bool Restart;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32, ArraySubType = UnmanagedType.U1)]
        public byte[] Padding;
    };
}

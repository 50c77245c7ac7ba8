using System.Runtime.InteropServices;

namespace Replay.Common.Implementation.ReplayEngine.Message
{
    /// <summary>
    /// Empty common message structure for messages that include no properties
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
    public struct EmptyMessage
    {
        /// <summary>
        /// Gives the message body a fixed 40-byte payload for message types that carry no fields.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40, ArraySubType = UnmanagedType.U1)]
        public byte[] Padding;
    };
}

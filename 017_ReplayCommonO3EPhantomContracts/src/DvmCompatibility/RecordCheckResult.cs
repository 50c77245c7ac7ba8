namespace Replay.Common.O3E.Phantom.Contracts.DvmCompatibility
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Packed with no padding so the layout matches the native buffer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RecordCheckResult
    {
        public ulong Offset;
        /// <summary>
        /// Holds O3EErrorCodes bits.
        /// </summary>
        public int ErrorCode;
        public DvmChecksumKey CurrentDvmChecksumKey;
        public DvmChecksumKey ExpectedDvmChecksumKey;
        public DvmDedupeKey CurrentDvmDedupeHash;
        public DvmDedupeKey ExpectedDvmDedupeHash;
    }
}

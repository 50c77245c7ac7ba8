/*
 * One integrity check result per record: its offset, an error code, and the current versus
 * expected checksum and dedupe keys, packed with no padding between fields.
 */
namespace Replay.Common.O3E.Phantom.Contracts.DvmCompatibility
{
    using System.Runtime.InteropServices;
    using Replay.Core.Contracts.DedupeVolumeManager;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RecordCheckResult
    {
        public ulong Offset;
        public int ErrorCode;
        public ChecksumKey CurrentDvmChecksumKey;
        public ChecksumKey ExpectedDvmChecksumKey;
        public DedupeKey CurrentDvmDedupeHash;
        public DedupeKey ExpectedDvmDedupeHash;
    }
}

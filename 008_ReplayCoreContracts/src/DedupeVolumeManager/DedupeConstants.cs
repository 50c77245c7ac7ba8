/*
 * Shared sizes: a fixed 8192 block size and the metadata record size, measured once from
 * RecordMetadata's marshaled layout.
 */
using System.Runtime.InteropServices;

namespace Replay.Core.Contracts.DedupeVolumeManager
{
    public static class DedupeConstants
    {
        public const uint BlockSize = 8192;
        public static readonly uint MetadataBlockSize = (uint)Marshal.SizeOf(typeof(RecordMetadata));
    }
}

/*
 * Describes one write of a buffer to a numbered disk over a byte range, and derives the same range
 * in sectors from SectorSize.
 */
using System;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Containers.Contracts.Buffers;

namespace Replay.Common.Contracts.Virtualization
{
    public class DiskWriteCommand
    {
        public ulong ByteOffset { get; set; }
        public ulong ByteLength { get; set; }
        public uint DiskNumber { get; set; }
        public IBuffer<byte> Buffer { get; set; }
        public VolumeName FromVolume { get; set; }
        public ulong SectorSize { get; set; }

        public ulong SectorOffset
        {
            get
            {
                // SectorSize defaults to 0, so reading either sector property before it is set
                // throws here instead of dividing by zero.
                if (SectorSize == 0)
                    throw new InvalidOperationException("Sector size should be specified.");

                // Integer division drops any remainder: a ByteOffset of 4096 with a SectorSize of
                // 512 gives 8, while 1000 gives 1.
                return ByteOffset / SectorSize;
            }
        }

        public ulong SectorLength
        {
            get
            {
                if (SectorSize == 0)
                    throw new InvalidOperationException("Sector size should be specified.");

                return ByteLength / SectorSize;
            }
        }
    }
}

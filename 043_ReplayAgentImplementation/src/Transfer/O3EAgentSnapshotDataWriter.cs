/*
 * Each Write sends the bytes to the snapshot writer and then marks the same offset and length in a
 * sparse bitmap, which callers read through Bitmap to see which ranges were written. The instance
 * owns the snapshot writer and the snapshot data file it receives, and disposes them along with
 * its own bitmap writer.
 */
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Collections;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Implementation;
using Replay.Common.O3E.Phantom.Implementation.Internal;

namespace Replay.Agent.Implementation.Transfer
{
    public sealed class O3EAgentSnapshotDataWriter : IO3EAgentSnapshotDataWriter
    {
        private readonly BitmapWriter _bitmapWriter;
        private readonly IBitmap _bitmap;

        private readonly ISnapshotWriter _snapshotWriter;
        private readonly IO3ESnapshotDataFile _snapshotDataFile;

        public O3EAgentSnapshotDataWriter(ISnapshotWriter snapshotWriter, IO3ESnapshotDataFile snapshotDataFile,
            ulong bitmapBlocksCapacity)
        {
            _snapshotWriter = snapshotWriter;
            _snapshotDataFile = snapshotDataFile;

            _bitmap = new SparseBitmap(bitmapBlocksCapacity);
            _bitmapWriter = new BitmapWriter(_bitmap, 8192u);
        }

        public IBitmap Bitmap { get { return _bitmap; } }
        public ulong SnapshotFileScid { get { return _snapshotWriter.SnapshotFileScid; } }
        
        public void Write(IBuffer<byte> data, ulong offset, uint length)
        {
            _snapshotWriter.Write(data, offset, length);
            // The range is marked only after the snapshot writer call returns, so a write that
            // throws leaves its range unmarked in the bitmap.
            _bitmapWriter.WriteIopToBitmap(offset, length);
        }

        public void Flush()
        {
            _snapshotWriter.Flush();
        }

        public void Dispose()
        {
            _snapshotWriter.Dispose();
            _bitmapWriter.Dispose();
            _snapshotDataFile.Dispose();
        }
    }
}

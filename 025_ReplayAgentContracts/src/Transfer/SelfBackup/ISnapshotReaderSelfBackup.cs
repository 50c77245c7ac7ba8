using System;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Contracts.Buffers;

namespace Replay.Agent.Contracts.Transfer.SelfBackup
{
    /// <summary>
    /// Reads self-backup snapshots. Data must already have been flushed by the writer, or reads may
    /// miss it.
    /// </summary>
    public interface ISnapshotReaderSelfBackup : IDisposable
    {
        IBitmap Bitmap { get; }

        /// <summary>
        /// Unlike Bitmap, which covers this snapshot alone, the cumulative bitmap is the one to use
        /// for blocks carried over from earlier snapshots.
        /// </summary>
        IBitmap CumulativeBitmap { get; }

        VolumeSelfBackupInfo SnapshotInfo { get; }

        /// <summary>
        /// Read an incremental snapshot into a buffer at the specific location.
        /// 
        /// This assumes data has been flushed to the underlying storage.
        /// 
        /// </summary>
        /// <param name="data"> The data array to read into</param>
         /// <param name="offset"> The offset to read into in the destination buffer</param>
        /// <param name="length"> The length of the data to read in bytes</param>
        void Read(IBuffer<byte> data, ulong offset, UInt32 length);
    }
}

/*
 * Writes one snapshot of a volume into a sparse data file, placing each block at the same byte
 * offset it has on the volume, and records which 8192-byte blocks were written in a sparse bitmap.
 * The constructor builds the data, bitmap and metadata paths from the snapshot directory, volume
 * label and epoch, creates their directory and opens the data file. Write can be called from
 * several threads because each seek-and-write pair runs under one lock. Flush is meant for the end
 * of the transfer: it forces the data to disk, then saves the bitmap and a JSON metadata record,
 * and it does not take the lock. CleanupFailedTransfer closes the data stream and deletes all
 * three files.
 */
using System;
using System.IO;
using System.Linq;
using Replay.Agent.Contracts.Transfer.SelfBackup;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Collections;

namespace Replay.Agent.Implementation.Transfer.SelfBackup
{
    public class AgentSnapshotDataWriterSelfBackup : IAgentSnapshotDataWriterSelfBackup
    {
        /// <summary>
        /// Alignment unit for Write and the size of one bitmap bit, so bit N covers volume bytes
        /// N*8192 up to (N+1)*8192.
        /// </summary>
        private const uint MinimumBlockSize = 8192;

        private readonly VolumeTransferParametersSelfBackup _parameters;
        private readonly FileStream _writer;

        private readonly string _metadataFilePath;
        private readonly string _bitmapFilePath;
        private readonly string _snapFilePath;

        private readonly object _operationLock;

        private bool _disposed;

        public AgentSnapshotDataWriterSelfBackup(VolumeTransferParametersSelfBackup parameters)
        {
            _metadataFilePath = SelfBackupPathHelper.BuildSnapshotMetadataFilePath(parameters.SnapshotDirectoryPath,
                                                                                   parameters.VolumeMetadata.Label, parameters.VolumeDriverMetadata.EpochNumber);
            _bitmapFilePath = SelfBackupPathHelper.BuildBitmapFilePath(parameters.SnapshotDirectoryPath,
                                                                       parameters.VolumeMetadata.Label, parameters.VolumeDriverMetadata.EpochNumber);
            _snapFilePath = SelfBackupPathHelper.BuildSnapshotFilePath(parameters.SnapshotDirectoryPath,
                                                                       parameters.VolumeMetadata.Label, parameters.VolumeDriverMetadata.EpochNumber);

            // All three paths end in the same label/epoch directory, so the second and third calls
            // find it already there and do nothing.
            Directory.CreateDirectory(Path.GetDirectoryName(_metadataFilePath));
            Directory.CreateDirectory(Path.GetDirectoryName(_bitmapFilePath));
            Directory.CreateDirectory(Path.GetDirectoryName(_snapFilePath));

            // One bit per 8192-byte block, sized from the capacity the caller supplies.
            Bitmap = new SparseBitmap(parameters.BitmapBlocksCapacity, MinimumBlockSize);

            _parameters = parameters;
            // File.Create replaces any earlier data file for this label and epoch. RandomAccess
            // fits the seek-then-write pattern of Write.
            _writer = File.Create(_snapFilePath, (int)parameters.WriteBufferSize, FileOptions.RandomAccess);

            // The file is marked sparse across the whole raw capacity of the volume, so its length
            // can match the volume while ranges that are never written need not take disk space.
            SparseFileStream.MakeSparse(_writer);
            SparseFileStream.SetSparseRange(_writer, 0, (long)_parameters.VolumeMetadata.RawCapacity);

            _operationLock = new object();
        }

        #region Implementation of IAgentSnapshotDataWriterSelfBackup

        public IBitmap Bitmap { get; private set; }

        /// <summary>
        /// Example: offset 16384 and length 24576 give start block 2 and count 3, so bits 2, 3 and
        /// 4 are set. Offset 100 throws before anything is written.
        /// </summary>
        public void Write(IBuffer<byte> data, ulong offset, uint length)
        {
            if (offset % MinimumBlockSize != 0 || length % MinimumBlockSize != 0)
            {
                throw new InvalidOperationException("Unaligned IO is not supported");
            }

            ulong offsetInBlocks = offset / MinimumBlockSize;
            uint countInBlocks = length / MinimumBlockSize;

            // The seek and the write share the stream position, so they must run together; the
            // bitmap is updated under the same lock so a block is marked only after its bytes are
            // written.
            lock (_operationLock)
            {
                _writer.Seek((long)offset, SeekOrigin.Begin);
                // Copies exactly length bytes from the buffer, starting at its own StartingOffset.
                _writer.Write(data.Block, (int)data.StartingOffset, (int)length);

                Bitmap.SetRange(offsetInBlocks, countInBlocks, true);
            }
        }

        /// <summary>
        /// Flush(true) pushes the data to the device first, so the bitmap and metadata are written
        /// only after the blocks they describe.
        /// </summary>
        public void Flush()
        {
            _writer.Flush(true);

            // The bitmap file is recreated on each Flush, so it always holds the full current
            // bitmap.
            using (var bitmapWriter = File.Create(_bitmapFilePath))
            {
                Bitmap.Save(bitmapWriter);
            }

            SaveSnapshotMetadata();
        }

        /// <summary>
        /// The stream is disposed before the deletes because an open data file cannot be deleted on
        /// Windows. File.Delete does nothing for a file that does not exist, so this works even if
        /// Flush never ran. Afterwards Bitmap is an empty bitmap.
        /// </summary>
        public void CleanupFailedTransfer()
        {
            Dispose(true);

            File.Delete(_snapFilePath);
            File.Delete(_bitmapFilePath);
            File.Delete(_metadataFilePath);

            Bitmap = new Bitmap(0);
        }

        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Guarded by _disposed, so the second call from CleanupFailedTransfer followed by Dispose
        /// closes the stream only once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && !_disposed)
            {
                _writer.Dispose();
                _disposed = true;
            }
        }

        #endregion

        /// <summary>
        /// PreviousEpoch is stored as 0 for a full transfer, which readers and the reader factory
        /// treat as the mark of a base snapshot. First() throws if the storage metadata has no disk
        /// or no disk extent.
        /// </summary>
        private void SaveSnapshotMetadata()
        {
            var snapshotMetadata = new SnapshotMetadata
            {
                UniqueId = SelfBackupPathHelper.SnapshotIdFromVolumeAndEpoch(_parameters.VolumeMetadata.Label, _parameters.VolumeDriverMetadata.EpochNumber),
                DriverVolumeId = _parameters.VolumeDriverMetadata.Id,
                SystemVolumeName = _parameters.VolumeMetadata.Name.GuidName,
                LinuxDeviceNameOrWindowsLabel = _parameters.VolumeMetadata.Label,
                MountPoints = _parameters.VolumeMetadata.MountPoints,
                Epoch = _parameters.VolumeDriverMetadata.EpochNumber,
                PreviousEpoch = (uint)(_parameters.Incremental ? _parameters.VolumeDriverMetadata.PreviousEpochNumber : 0),
                Timestamp = _parameters.Timestamp,
                PartitionInfo = new PartitionInfo
                {
                    PartitionIndex = _parameters.VolumeMetadata.VolumeIndex,
                    DiskNumber = _parameters.VolumeStorageMetadata.Disks.First().Number,
                    PartitionOffset = _parameters.VolumeStorageMetadata.DiskExtents.DiskExtents.First().StartingOffset,
                    PartitionLength = _parameters.VolumeMetadata.RawCapacity
                }
            };

            // This rebuilds the same path as _metadataFilePath from the same inputs.
            using (var writer = File.Create(SelfBackupPathHelper.BuildSnapshotMetadataFilePath(_parameters.SnapshotDirectoryPath,
                                                                                               _parameters.VolumeMetadata.Label, _parameters.VolumeDriverMetadata.EpochNumber)))
            {
                snapshotMetadata.Save(writer);
            }
        }
    }
}

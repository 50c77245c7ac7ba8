/*
 * Reads a full (base) snapshot written by the snapshot writer. The constructor checks that the
 * data, bitmap and metadata files for the given directory name and epoch exist, loads the bitmap
 * and metadata once, and keeps the data file open for the reader's lifetime. Read copies aligned
 * ranges from the data file at the same offsets they have on the volume. A base snapshot stands
 * alone, so its cumulative bitmap is just its own bitmap.
 */
using System;
using System.Globalization;
using System.IO;
using Replay.Agent.Contracts.Transfer.SelfBackup;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Collections;

namespace Replay.Agent.Implementation.Transfer.SelfBackup
{
    public class BaseReaderSelfBackup : ISnapshotReaderSelfBackup
    {
        /// <summary>
        /// Reads must start and end on these boundaries, matching the writer's block size.
        /// </summary>
        private const uint MinimumBlockSize = 8192;

        private readonly SnapshotContext _context;
        private readonly object _operationLock;

        private bool _disposed;

        public BaseReaderSelfBackup(string snapshotBaseDirectory, string volumeDirectoryName, ulong epoch)
        {
            _context = OpenBackup(snapshotBaseDirectory, volumeDirectoryName, epoch);
            _operationLock = new object();
        }

        #region Implementation of ISnapshotReaderSelfBackup

        public IBitmap Bitmap
        {
            get { return _context.Bitmap; }
        }

        public IBitmap CumulativeBitmap
        {
            // A base snapshot depends on no earlier one, so the blocks it holds and the blocks of
            // the whole chain are the same set.
            get { return Bitmap; }
        }

        public VolumeSelfBackupInfo SnapshotInfo
        {
            get
            {
                // Builds a new object on each get from the metadata loaded at open time; later
                // changes to the files are not seen.
                return new VolumeSelfBackupInfo
                {
                    UniqueId = _context.Metadata.UniqueId,
                    DriverVolumeId = _context.Metadata.DriverVolumeId,
                    SystemVolumeName = _context.Metadata.SystemVolumeName,
                    Epoch = _context.Metadata.Epoch,
                    PreviousEpoch = _context.Metadata.PreviousEpoch,
                    Timestamp = _context.Metadata.Timestamp
                };
            }
        }

        #endregion

        #region ISnapshotReader interface

        /// <summary>
        /// The data file keeps volume offsets, so a volume offset is used directly as the file
        /// position. Offsets or lengths that are not multiples of 8192 throw before any read.
        /// </summary>
        public void Read(IBuffer<byte> data, ulong offset, uint length)
        {
            if (offset % MinimumBlockSize != 0 || length % MinimumBlockSize != 0)
            {
                throw new InvalidOperationException("Unaligned IO is not supported");
            }

            // Seek and Read share the stream position, so concurrent callers must not interleave
            // them.
            lock (_operationLock)
            {
                _context.Reader.Seek((long)offset, SeekOrigin.Begin);
                _context.Reader.Read(data.Block, (int)data.StartingOffset, (int)length);
            }
        }

        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && !_disposed)
            {
                _context.Dispose();
                _disposed = true;
            }
        }

        #endregion

        /// <summary>
        /// Paths are built with replaceBadChars false, so volumeDirectoryName must already be the
        /// converted directory name. All three files are checked before any is opened, and the data
        /// stream is opened last, so a missing file or a failed load leaves no stream open.
        /// </summary>
        private static SnapshotContext OpenBackup(string snapshotBaseDirectory, string volumeDirectoryName, ulong epoch)
        {
            var context = new SnapshotContext();

            string backupPath = SelfBackupPathHelper.BuildSnapshotFilePath(snapshotBaseDirectory, volumeDirectoryName, epoch, false);
            string bitmapPath = SelfBackupPathHelper.BuildBitmapFilePath(snapshotBaseDirectory, volumeDirectoryName, epoch, false);
            string metadataPath = SelfBackupPathHelper.BuildSnapshotMetadataFilePath(snapshotBaseDirectory, volumeDirectoryName, epoch, false);

            ThrowIfPathNotExist(backupPath);
            ThrowIfPathNotExist(bitmapPath);
            ThrowIfPathNotExist(metadataPath);

            using (FileStream bitmapReader = File.OpenRead(bitmapPath))
            {
                // An empty bitmap is created and then filled by Load with the saved size and bits.
                context.Bitmap = new SparseBitmap(0);
                context.Bitmap.Load(bitmapReader);
            }

            using (FileStream metadataReader = File.OpenRead(metadataPath))
            {
                context.Metadata = SnapshotMetadata.Load(metadataReader);
            }

            context.Reader = File.OpenRead(backupPath);

            return context;
        }

        private static void ThrowIfPathNotExist(string backupPath)
        {
            if (!File.Exists(backupPath))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Backup component '{0}' does not exist", backupPath));
            }
        }

        /// <summary>
        /// Holds what was opened for one snapshot. Only the data stream needs closing; setting it
        /// to null makes a second Dispose do nothing.
        /// </summary>
        private sealed class SnapshotContext : IDisposable
        {
            public IBitmap Bitmap { get; set; }
            public FileStream Reader { get; set; }
            public SnapshotMetadata Metadata { get; set; }

            #region Implementation of IDisposable

            public void Dispose()
            {
                if (Reader != null)
                {
                    Reader.Dispose();
                    Reader = null;
                }
            }

            #endregion
        }
    }
}

/*
 * Represents a snapshot data file on top of the O3EDataFile base, tied to a volume image id and a
 * snapshot id (scid). It can reuse a file already open for writing, given to the constructor and
 * disposed with this object. Otherwise it opens the snapshot from the file description on demand,
 * using the open info. Linkage, deletion and change-set calls are passed to the description or the
 * device. The two special-snapshot methods open a second snapshot whose open info is derived from
 * the current one.
 */
using System;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.Internal;
using Replay.Common.O3E.Phantom.Implementation.Internal;
using Replay.Logging;

namespace Replay.Common.O3E.Phantom.Implementation
{
    public class O3ESnapshotDataFile : O3EDataFile, IO3ESnapshotDataFileInternal
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// When set, OpenDataFile returns this file instead of opening the snapshot, and Dispose
        /// disposes it. When null, only non-writable opens succeed.
        /// </summary>
        private readonly IO3EFile _dataFileOpenInWritableMode;
        /// <summary>
        /// Can be replaced through UpdateOpenInfo. The OpenInfo property throws while this is null.
        /// </summary>
        private O3ESnapshotFileOpenInfo _openInfo;
        private bool _disposed;
        private Guid _volumeImageId;
        private ulong _scid;


        public O3ESnapshotDataFile(IO3EFileDescription dataDescription, IO3EFile dataFileOpenInWritableMode, O3ESnapshotFileOpenInfo openInfo,
            O3ELowLevelConfiguration lowLevelConfiguration)
            :base(dataDescription, lowLevelConfiguration)
        {
            _dataFileOpenInWritableMode = dataFileOpenInWritableMode;
            _openInfo = openInfo;
            if(_openInfo != null)
            {
                // 0 and ulong.MaxValue are treated as unset. In that case the scid is read from
                // the description and written back into the caller's open info object.
                if (_openInfo.Scid == 0 || _openInfo.Scid == ulong.MaxValue)
                {
                    _openInfo.Scid = DataFileScid;
                }

                _volumeImageId = openInfo.VolumeId;
                _scid = _openInfo.Scid;
            }
        }

        public O3ESnapshotDataFile(IO3EFileDescription dataDescription, O3ESnapshotFileOpenInfo openInfo, O3ELowLevelConfiguration lowLevelConfiguration)
            : this(dataDescription, null, openInfo, lowLevelConfiguration)
        {
        }

        /// <summary>
        /// Built without open info, so every member that reads OpenInfo throws. GetLinkage still
        /// works because it uses _volumeImageId and _scid.
        /// </summary>
        public O3ESnapshotDataFile(IO3EFileDescription dataDescription, O3ELowLevelConfiguration lowLevelConfiguration, Guid volumeImageId)
            : this(dataDescription, null, null, lowLevelConfiguration)
        {
            _volumeImageId = volumeImageId;
            _scid = DataFileScid;
        }

        public ulong DataFileScid => DataDescription.GetScid();

        public O3ESnapshotFileOpenInfo OpenInfo
        {
            get
            {
                if (_openInfo == null)
                {
                    throw new InvalidOperationException("Open info cannot be null");
                }

                return _openInfo;
            }
        }

        public IO3EDirectory ParentDirectory
        {
            get
            {
                return DataDescription.ParentDirectory;
            }
        }

        public void SetLinkage(ulong parentScid, ulong childScid, ulong baseScid)
        {
            DataDescription.SetLinkage(OpenInfo, parentScid, childScid, baseScid);
        }

        /// <summary>
        /// Uses the stored ids rather than OpenInfo, so it also works when the file was built
        /// without open info.
        /// </summary>
        public O3ELinkageInfo GetLinkage()
        {
            return DataDescription.GetLinkage(_volumeImageId, _scid);
        }


        /// <summary>
        /// updateFunc receives the current value, which may be null, and its result replaces the
        /// stored open info.
        /// </summary>
        public void UpdateOpenInfo(Func<O3ESnapshotFileOpenInfo, O3ESnapshotFileOpenInfo> updateFunc)
        {
            _openInfo = updateFunc.Invoke(_openInfo);
        }


        public override void Rename(string fullDataFilePath)
        {
            throw new NotImplementedException("Snapshot data file rename is not supported!");
        }

        /// <summary>
        /// Disposes first, releasing any writable file, then deletes through the description. This
        /// needs open info; if it is missing, OpenInfo throws after the disposal has already
        /// happened.
        /// </summary>
        public override void Delete()
        {
            Dispose(true);
            DataDescription.DeleteAsSnapshotFile(OpenInfo);
        }

        public IO3EDataFileWriter StartWritingSpecialSnapshot(ReadPriority priority = ReadPriority.Low)
        {
            // Copies the callback, image type, volume id and geometry from the current open info,
            // but asks to create a writable snapshot with no rollback. The result is wrapped with
            // true, as OpenDataFile does for snapshots it opens itself.
            var specialOpenInfo = new O3ESnapshotFileOpenInfo
            {
                Callback = OpenInfo.Callback,
                ImageType = OpenInfo.ImageType,
                CreateAfterRollback = false,
                OpenWritableSnapshot = false,
                CreateWritableSnapshot = true,
                RollbackImageScid = 0,
                VolumeId = OpenInfo.VolumeId,
                Size = OpenInfo.Size,
                BlockSize = OpenInfo.BlockSize
            };
            var specialSnapshot = DataDescription.OpenAsSnapshotFile(specialOpenInfo);

            return new O3EDataFileReaderWriter(new O3EFileWrapper(specialSnapshot, true), this, false, priority);
        }

        public IO3EDataFileReader StartReadingSpecialSnapshot(ReadPriority priority = ReadPriority.Low)
        {
            // Same copy as above, but it opens the existing writable snapshot instead of creating
            // one.
            var specialOpenInfo = new O3ESnapshotFileOpenInfo
            {
                Callback = OpenInfo.Callback,
                ImageType = OpenInfo.ImageType,
                CreateAfterRollback = false,
                OpenWritableSnapshot = true,
                CreateWritableSnapshot = false,
                RollbackImageScid = 0,
                VolumeId = OpenInfo.VolumeId,
                Size = OpenInfo.Size,
                BlockSize = OpenInfo.BlockSize
            };
            var specialSnapshot = DataDescription.OpenAsSnapshotFile(specialOpenInfo);

            return new O3EDataFileReader(new O3EFileWrapper(specialSnapshot, true), this, priority);
        }

        public IO3EChangeSet GetChanges(IO3ESnapshotDataFile older, bool includeWritableChanges)
        {
            // Both files must have open info. The change set covers the larger of the two data
            // sizes; for example, 10 GB and 12 GB gives 12 GB.
            return ((IO3EDeviceInternal)DataDescription.Device).GetChangesBetweenSnapshots(
                this.OpenInfo.VolumeId,
                this.OpenInfo.Scid,
                older.OpenInfo.Scid,
                Math.Max(this.DataSize, older.DataSize),
                includeWritableChanges);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected override IO3EFileWrapper OpenDataFile(bool writable)
        {
            // A writable open needs the file passed in at construction, because this class never
            // opens a writable file itself.
            if (writable && _dataFileOpenInWritableMode == null)
            {
                throw new NotSupportedException(
                    "Cannot open file as writable since this data file was not created with writable data file");
            }

            try
            {
                if (_dataFileOpenInWritableMode != null)
                {
                    // The borrowed writable file is wrapped with false, unlike the snapshot opened
                    // below, which is wrapped with true.
                    return new O3EFileWrapper(_dataFileOpenInWritableMode, false);
                }

                return new O3EFileWrapper(DataDescription.OpenAsSnapshotFile(OpenInfo), true);
            }
            catch (O3EException e)
            {
                _logger.Debug("Open as writable '{0}' failed with code: {1}:{2}", writable, OpenInfo, e.FunctionName, e.ErrorCode);
                throw;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the disposing path releases the writable file, and only once.
            if (disposing && !_disposed)
            {
                if (_dataFileOpenInWritableMode != null)
                {
                    _dataFileOpenInWritableMode.Dispose();
                }

                _disposed = true;
            }
        }
    }
}

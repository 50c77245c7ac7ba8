/*
 * Represents a snapshot file on an O3E device, identified by a scid. It passes linkage, flush,
 * change-set and replication calls on to the device or to the native snapshot wrapper held by the
 * O3EFile base. Each public operation first checks that the file is not deleted, then takes the
 * wrapper's operation lock: exclusive for Flush and the O3E lock otherwise. Flush, change-set and
 * replicate steps are wrapped in diagnostics messages. The native file is opened lazily, by scid
 * when one is known or by path, in which case the scid it reports is stored.
 */
using System;
using System.Threading;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Collections;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.Internal;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;
using Replay.Common.O3E.Phantom.Contracts.Operations.O3E;
using Replay.Common.O3E.Phantom.Implementation.Internal;
using Replay.Logging;

namespace Replay.Common.O3E.Phantom.Implementation
{
    public class O3ESnapshotFile : O3EFile, IO3ESnapshotFile
    {
        /// <summary>
        /// A scid of 0 means it is not yet known. CreateUnderlyingFile then opens the file by path
        /// and fills the scid in.
        /// </summary>
        public O3ESnapshotFile(string name, ulong scid, O3ESnapshotFileOpenInfo snapshotFileOpenInfo, 
            IO3EDirectory parentDirectory, IO3EDeviceInternal device) : base(name, parentDirectory, device, false)
        {
            this.SnapshotFileOpenInfo = snapshotFileOpenInfo;
            this.Scid = scid;
        }

        public O3ESnapshotFile(INativeO3ESnapshotFileWrapper fileWrapper, string name, IO3EDirectory parentDirectory, IO3EDeviceInternal device)
            :base(fileWrapper, name, parentDirectory, device)
        {
            this.SnapshotFileOpenInfo = fileWrapper.SnapshotFileOpenInfo;
            this.Scid = fileWrapper.GetFile().Scid;
        }

        public O3ESnapshotFileOpenInfo SnapshotFileOpenInfo { get; private set; }
        public ulong Scid { get; private set; }

        /// <summary>
        /// Hides the base property with a cast, so the base wrapper must be an
        /// INativeO3ESnapshotFileWrapper or every use here throws.
        /// </summary>
        protected INativeO3ESnapshotFileWrapper UnderlyingWrapper
        {
            get
            {
                return (INativeO3ESnapshotFileWrapper)base.UnderlyingWrapper;
            }
        }

        public void SetLinkage(ulong parentScid, ulong childScid, ulong baseScid)
        {
            CheckIfDeleted();
            using (UnderlyingWrapper.OperationLocker.LockForO3EOperation())
            {
                UnderlyingWrapper.GetFile().SetLinkage(parentScid, childScid, baseScid);
            }
        }

        public O3ELinkageInfo GetLinkage()
        {
            CheckIfDeleted();
            using (UnderlyingWrapper.OperationLocker.LockForO3EOperation())
            {
                return UnderlyingWrapper.GetFile().GetLinkage();
            }
        }

        public void Flush(Action<StorageLayerApiTypes.RofsStorageFlushStatus> callback)
        {
            CheckIfDeleted();
            // The only member that takes the exclusive lock, and it also needs the writable file.
            using (UnderlyingWrapper.OperationLocker.LockForExclusiveOperation())
            {
                var snapshotFile = UnderlyingWrapper.GetWritableFile();
                using (DiagnosticsMessageProcessor.SendMessage<FlushOperation>(Device.ParentStorageGroup.ParentSession.SessionHostName, Scid, OperationTypes.FlushSnapshot))
                {
                    snapshotFile.Flush();
                }
            }
        }

        public IO3EChangeSet GetChanges(IO3ESnapshotFile older, bool includeWritableChanges)
        {
            CheckIfDeleted();
            using (UnderlyingWrapper.OperationLocker.LockForO3EOperation())
            {
                // older must be an O3ESnapshotFile; any other IO3ESnapshotFile throws
                // InvalidCastException.
                var olderSnapshot = (O3ESnapshotFile) older;
                using (DiagnosticsMessageProcessor.SendMessage<ChangesetOperation>(Device.ParentStorageGroup.ParentSession.SessionHostName, Scid, olderSnapshot.Scid, OperationTypes.GetChanges))
                {
                    return Device.GetChangesBetweenSnapshots(UnderlyingWrapper, olderSnapshot.UnderlyingWrapper, includeWritableChanges);
                }
            }
        }

        public override void ReplicateToFile(IO3EFile targetFile, ulong sourceOffset, ulong targetOffset, ulong length, Action<ulong> progressCallback,
            CancellationToken cancellationToken, DirectReplicationTerminationBundle terminationBundle)
        {
            // Byte-range form of replication: a bitmap with one bit per byte marks the source
            // range, and replication runs with a block size of 1.
            var bitmap = new SparseBitmap(sourceOffset + length);
            bitmap.SetRange(sourceOffset, length, true);

            // The shift is computed unchecked, so a target below the source wraps around and the
            // later unchecked addition wraps back. For example, source 100 and target 40 give a
            // shift of 2^64-60, and 100 plus that shift gives 40.
            this.ReplicateToFile(targetFile, bitmap, 1, unchecked(targetOffset - sourceOffset), progressCallback, cancellationToken, terminationBundle);
        }

        public override void ReplicateToFile(IO3EFile targetFile, IBitmap bitmap, uint blockSize, Action<ulong> progressCallback, CancellationToken cancellationToken,
            DirectReplicationTerminationBundle terminationBundle)
        {
            // Bitmap form with no shift, so each extent is written at the same offset in the
            // target.
            this.ReplicateToFile(targetFile, bitmap, blockSize, 0UL, progressCallback, cancellationToken, terminationBundle);
        }

        private void ReplicateToFile(IO3EFile targetFile, IBitmap bitmap, uint blockSize, ulong targetShift, Action<ulong> progressCallback, CancellationToken cancellationToken,
            DirectReplicationTerminationBundle terminationBundle)
        {
            var target = (O3ESnapshotFile)targetFile;
            // The source must be open read-only and the target writable. The target must also be
            // an O3ESnapshotFile, or the cast above throws.
            if (UnderlyingWrapper.OpenAsWritable)
            {
                throw new InvalidOperationException("Source snapshot file should be in read-only mode");
            }

            if (!target.UnderlyingWrapper.OpenAsWritable)
            {
                throw new InvalidOperationException("Target snapshot file should be in writable mode");
            }

            using(NDC.Push("Replicating O3E file '{0}' to new file '{1}'", new object[]{FullPath, targetFile.FullPath}))
            {
                ulong totalBytesReplicated = 0;
                // Reports a running total: the bytes of earlier extents plus the device's progress
                // within the current one. For example, after extents of 100 and 50 bytes, a device
                // report of 20 becomes 170.
                Action<ulong> currentProgress = (bytes) =>
                {
                    if (progressCallback != null)
                    {
                        progressCallback(totalBytesReplicated + bytes);
                    }
                };

                foreach (var pair in bitmap.EnumerateExtents())
                {
                    // Extents are counted in blocks, so they are scaled to bytes. Index 3 with
                    // length 2 at a block size of 8192 gives offset 24576 and length 16384. The
                    // target offset is the source offset moved by targetShift.
                    var offset = pair.Index*blockSize;
                    var sourceOffset = offset;
                    offset = unchecked(offset + targetShift);
                    var length = pair.Length*blockSize;
                    using(DiagnosticsMessageProcessor.SendMessage<ReplicateOperation>(OperationTypes.Replicate, Device.Name, FullPath, targetFile.FullPath, sourceOffset, length))
                    {
                        Device.ReplicateToFile(UnderlyingWrapper, target.UnderlyingWrapper, sourceOffset, offset, length,
                        currentProgress, cancellationToken, terminationBundle);

                        // Added only after the device call returns, so the progress reported for
                        // the next extent stays cumulative.
                        totalBytesReplicated += length;
                    }
                }
            }
        }

        protected override Lazy<INativeO3EFileWrapper> CreateUnderlyingFile(bool writable)
        {
            // Lazy, so the device open happens on the first access to Value, not when this method
            // runs.
            return new Lazy<INativeO3EFileWrapper>(() =>
            {
                INativeO3ESnapshotFileWrapper wrapper = null;
                if (Scid != 0)
                {
                    wrapper = Device.OpenSnapshotFile(Scid, FullPath, SnapshotFileOpenInfo);
                }
                else
                {
                    wrapper = Device.OpenSnapshotFile(FullPath, SnapshotFileOpenInfo);
                    // Stores the scid assigned on open, so linkage, diagnostics and later opens
                    // use it.
                    Scid = wrapper.GetFile().Scid;
                }

                return wrapper;
            });
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}

/*
 * Reads an incremental snapshot by combining it with every earlier snapshot it depends on. The
 * constructor follows the PreviousEpoch links from the requested epoch back to the base, opening
 * each snapshot's data stream, bitmap and metadata, and keys them by UniqueId. It then writes a
 * temporary index file with one 4-byte entry per block naming the snapshot that holds the newest
 * copy of that block. Read looks up the requested blocks in the index, groups neighbouring blocks
 * that come from the same snapshot into runs, and reads each run from that snapshot's data file.
 * Dispose closes every stream and deletes the temporary index.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Replay.Agent.Contracts.Transfer.SelfBackup;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Collections;
using Replay.Common.Containers.Implementation.Memory;

namespace Replay.Agent.Implementation.Transfer.SelfBackup
{
    public class IncrementalReaderSelfBackup : ISnapshotReaderSelfBackup
    {
        private const uint MinimumBlockSize = 8192;

        /// <summary>
        /// Keyed by each snapshot's UniqueId, the same value stored in the index entries, so an
        /// index entry leads straight to its data stream.
        /// </summary>
        private readonly Dictionary<int, SnapshotContext> _contexts;
        private readonly SnapshotContext _baseContext;
        private readonly SnapshotContext _incrementalContext;
        private readonly IncrementalIndexFile _incrementalIndexFile;
        private readonly object _operationLock;

        private bool _disposed;

        public IncrementalReaderSelfBackup(string snapshotBaseDirectory, string volumeDirectoryName, ulong epoch)
        {
            _contexts = OpenBackupChain(snapshotBaseDirectory, volumeDirectoryName, epoch);
            _incrementalIndexFile = BuildIncrementalIndexFile(_contexts);
            // The chain walk stops after the first snapshot whose PreviousEpoch is 0, so the chain
            // holds one base; Single throws otherwise.
            _baseContext = _contexts.Values.Single(x => x.IsBase);
            // The requested snapshot itself, which supplies Bitmap and SnapshotInfo.
            _incrementalContext = _contexts.Values.Single(x => x.SnapshotMetadata.Epoch == epoch);

            CumulativeBitmap = BuildCumulativeBitmap(_contexts);

            _operationLock = new object();
        }

        #region Implementation of ISnapshotReaderSelfBackup

        public IBitmap Bitmap
        {
            get { return _incrementalContext.Bitmap; }
        }

        public IBitmap CumulativeBitmap { get; private set; }

        public VolumeSelfBackupInfo SnapshotInfo
        {
            get
            {
                return new VolumeSelfBackupInfo
                {
                    UniqueId = _incrementalContext.SnapshotMetadata.UniqueId,
                    DriverVolumeId = _incrementalContext.SnapshotMetadata.DriverVolumeId,
                    SystemVolumeName = _incrementalContext.SnapshotMetadata.SystemVolumeName,
                    Epoch = _incrementalContext.SnapshotMetadata.Epoch,
                    PreviousEpoch = _incrementalContext.SnapshotMetadata.PreviousEpoch,
                    Timestamp = _incrementalContext.SnapshotMetadata.Timestamp
                };
            }
        }

        #endregion

        #region ISnapshotReader interface

        public void Read(IBuffer<byte> data, ulong offset, uint length)
        {
            // The index lookup happens first and takes the lock only while it reads the index; the
            // data reads below take it again.
            var contexts = BuildReadContexts(offset, length);

            lock (_operationLock)
            {
                foreach (var context in contexts)
                {
                    var snapshotContext = _contexts[context.FileId];

                    snapshotContext.Reader.Seek((long)context.FileReadOffset, SeekOrigin.Begin);
                    // Each run lands at its own place in the caller's buffer, so runs from
                    // different files fill the buffer in volume order. Example: a run with
                    // OriginalBufferOffset 16384 and Length 16384 fills bytes 16384 to 32767 past
                    // StartingOffset.
                    snapshotContext.Reader.Read(data.Block, (int)(data.StartingOffset + context.OriginalBufferOffset), (int)context.Length);
                }
            }
        }

        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The index stream is closed before File.Delete because an open file cannot be deleted on
        /// Windows. The index is a temporary file used only by this reader, so it is removed here;
        /// the snapshot files are only closed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && !_disposed)
            {
                _incrementalIndexFile.Dispose();
                File.Delete(_incrementalIndexFile.Path);

                foreach (var kvp in _contexts)
                {
                    var context = kvp.Value;
                    context.Dispose();
                }

                _disposed = true;
            }
        }

        #endregion

        /// <summary>
        /// Example: offset 16384 and length 32768 cover blocks 2 to 5, so index bytes 8 to 23 are
        /// read. If those entries are 0, 0, 7, 7 and the base id is B, two runs result: file B at
        /// offset 16384, buffer offset 0, length 16384; and file 7 at offset 32768, buffer offset
        /// 16384, length 16384.
        /// </summary>
        private IList<ReadContext> BuildReadContexts(ulong offset, uint length)
        {
            if (offset % MinimumBlockSize != 0 || length % MinimumBlockSize != 0)
            {
                throw new InvalidOperationException("Unaligned IO is not supported");
            }

            var contexts = new List<ReadContext>();

            ulong offsetInBlocks = offset / MinimumBlockSize;
            uint countInBlocks = length / MinimumBlockSize;

            // Each block has one 4-byte int in the index, so block N's entry starts at byte N*4.
            ulong fileOffset = offsetInBlocks * 4;
            uint fileBuffer = countInBlocks * 4;
            var buffer = new byte[fileBuffer];

            // The index stream's position is shared by all callers, so the seek and read must not
            // interleave.
            lock (_operationLock)
            {
                _incrementalIndexFile.Reader.Seek((long)fileOffset, SeekOrigin.Begin);
                _incrementalIndexFile.Reader.Read(buffer, 0, (int)fileBuffer);
            }

            int[] blockIds = new int[countInBlocks];
            // Turns the raw bytes back into ints the same way FillIncrementalIndexFile turned ints
            // into bytes.
            MemoryHelpers.MemoryCopy(buffer, 0, blockIds, 0, (uint)buffer.Length);

            // A new ReadContext has FileId int.MaxValue, which Initialized treats as "no run
            // started yet".
            var context = new ReadContext();

            ulong currentOffset = offset;
            int bufferOffset = 0;

            foreach (int blockId in blockIds)
            {
                var currentId = blockId;

                // Entries that no later snapshot wrote stay 0, and the code treats 0 as a block
                // held by the base snapshot.
                if (currentId == 0)
                {
                    currentId = _baseContext.SnapshotMetadata.UniqueId;
                }

                // When the block comes from a different file, the current run is closed and a new
                // one starts.
                if (context.Initialized && context.FileId != currentId)
                {
                    contexts.Add(context);
                    context = new ReadContext();
                }

                if (!context.Initialized)
                {
                    // A new run records the volume offset of its first block, which is also its
                    // position in the snapshot file, and where that block goes in the caller's
                    // buffer.
                    context.FileId = currentId;
                    context.FileReadOffset = currentOffset;
                    context.OriginalBufferOffset = (uint)bufferOffset;
                }

                context.Length += MinimumBlockSize;
                currentOffset += MinimumBlockSize;
                bufferOffset += (int)MinimumBlockSize;
            }

            // With length 0 the loop never runs, so no run is started and an empty list is
            // returned.
            if (context.Initialized)
            {
                contexts.Add(context);
            }

            return contexts;
        }

        private static IBitmap BuildCumulativeBitmap(Dictionary<int, SnapshotContext> contexts)
        {
            // Sized by the largest bitmap in the chain so every snapshot's bits fit.
            // OpenBackupChain always opens at least one snapshot, so Max has a value.
            var bitmap = new SparseBitmap(contexts.Values.Max(x => x.Bitmap.Count), MinimumBlockSize);

            foreach (var kvp in contexts)
            {
                var context = kvp.Value;
                ((BitmapBase)bitmap).Merge(context.Bitmap);
            }

            return bitmap;
        }

        private static IncrementalIndexFile BuildIncrementalIndexFile(Dictionary<int, SnapshotContext> contexts)
        {
            // GetTempFileName creates an empty file, which File.Create then opens and truncates.
            string snapshotIndexPath = Path.GetTempFileName();
            // Four bytes per block for the largest bitmap; for example a Count of 1,000,000 blocks
            // gives a 4,000,000-byte index.
            ulong fileLength = 4 * contexts.Values.Max(x => x.Bitmap.Count);

            var result = new IncrementalIndexFile
            {
                Path = snapshotIndexPath,
                Reader = File.Create(snapshotIndexPath)
            };

            result.Reader.SetLength((long)fileLength);

            FillIncrementalIndexFile(result, contexts);

            return result;
        }

        /// <summary>
        /// Snapshots are applied from oldest to newest epoch, so a later snapshot's id overwrites
        /// an earlier one and each entry ends up naming the newest snapshot that wrote the block.
        /// Skipping the first entry relies on the base having the lowest epoch. Example: an extent
        /// starting at block 10 with length 3 writes the snapshot's id three times into bytes 40 to
        /// 51.
        /// </summary>
        private static void FillIncrementalIndexFile(IncrementalIndexFile index, Dictionary<int, SnapshotContext> contexts)
        {
            var nonBaseContexts = contexts.Values
                                          .OrderBy(x => x.SnapshotMetadata.Epoch)
                                          .Skip(1) // skip the base backup
                                          .ToList();

            foreach (var context in nonBaseContexts)
            {
                foreach (var indexLengthPair in context.Bitmap.EnumerateExtents())
                {
                    ulong fileOffset = indexLengthPair.Index * 4;
                    ulong fileBuffer = indexLengthPair.Length * 4;
                    int[] content = Enumerable.Repeat(context.SnapshotMetadata.UniqueId, (int)indexLengthPair.Length).ToArray();
                    var contentBuffer = new byte[fileBuffer];

                    MemoryHelpers.MemoryCopy(content, 0, contentBuffer, 0, (uint)fileBuffer);

                    index.Reader.Seek((long)fileOffset, SeekOrigin.Begin);
                    index.Reader.Write(contentBuffer, 0, (int)fileBuffer);
                }
            }

            // Puts the index stream back at the start; BuildReadContexts seeks before each read
            // anyway.
            index.Reader.Seek(0, SeekOrigin.Begin);
        }

        /// <summary>
        /// Example: requesting epoch 5 whose PreviousEpoch is 3, then 3 pointing to 1, then 1
        /// pointing to 0, opens epochs 5, 3 and 1 and stops. Add throws if two snapshots in the
        /// chain share a UniqueId.
        /// </summary>
        private static Dictionary<int, SnapshotContext> OpenBackupChain(string snapshotBaseDirectory, string volumeDirectoryName, ulong epoch)
        {
            var contexts = new Dictionary<int, SnapshotContext>();

            do
            {
                var context = OpenBackup(snapshotBaseDirectory, volumeDirectoryName, ref epoch);
                contexts.Add(context.SnapshotMetadata.UniqueId, context);
            } while (epoch != 0);

            return contexts;
        }

        /// <summary>
        /// Like the base reader's OpenBackup, but it also replaces epoch with the loaded
        /// PreviousEpoch so the caller's loop moves one step back in the chain. The data stream is
        /// opened only after all three files are confirmed and the bitmap and metadata have loaded.
        /// </summary>
        private static SnapshotContext OpenBackup(string snapshotBaseDirectory, string volumeDirectoryName, ref ulong epoch)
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
                context.Bitmap = new SparseBitmap(0);
                context.Bitmap.Load(bitmapReader);
            }

            using (FileStream metadataReader = File.OpenRead(metadataPath))
            {
                context.SnapshotMetadata = SnapshotMetadata.Load(metadataReader);
            }

            context.Reader = File.OpenRead(backupPath);

            epoch = context.SnapshotMetadata.PreviousEpoch;

            return context;
        }

        private static void ThrowIfPathNotExist(string backupPath)
        {
            if (!File.Exists(backupPath))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Backup component '{0}' does not exist", backupPath));
            }
        }

        private sealed class SnapshotContext : IDisposable
        {
            public SnapshotMetadata SnapshotMetadata { get; set; }
            public FileStream Reader { get; set; }
            public IBitmap Bitmap { get; set; }

            /// <summary>
            /// A PreviousEpoch of 0 marks the snapshot that starts the chain.
            /// </summary>
            public bool IsBase
            {
                get { return SnapshotMetadata.PreviousEpoch == 0; }
            }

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

        /// <summary>
        /// Holds the temporary index stream and its path. Dispose here only closes the stream; the
        /// outer reader deletes the file.
        /// </summary>
        private sealed class IncrementalIndexFile : IDisposable
        {
            public FileStream Reader { get; set; }
            public string Path { get; set; }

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

        /// <summary>
        /// One run of neighbouring blocks read from a single snapshot file. FileReadOffset is a
        /// volume offset, and the snapshot files keep volume offsets, so it is used directly as the
        /// file position. OriginalBufferOffset is relative to the caller's StartingOffset.
        /// </summary>
        private sealed class ReadContext
        {
            public ReadContext()
            {
                FileId = int.MaxValue;
            }

            public bool Initialized
            {
                get { return FileId != int.MaxValue; }
            }

            public int FileId { get; set; }
            public ulong FileReadOffset { get; set; }
            public uint OriginalBufferOffset { get; set; }
            public uint Length { get; set; }
        }
    }
}

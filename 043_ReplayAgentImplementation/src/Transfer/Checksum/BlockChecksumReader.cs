/*
 * Computes one MD5 hash for each repository sector marked in a serialized bitmap and writes the
 * hashes to a stream after a record count. GetRecordsChecksum loads the bitmap and runs Process
 * synchronously. Process reads every marked sector into one buffer, packed in bitmap order, hashes
 * the sectors in parallel and then writes the count followed by the hashes. All reads and writes
 * watch a token linked to the caller's token, and this class cancels that token itself when the
 * work fails.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

using Replay.Agent.Contracts.Transfer;

using Replay.Common.Implementation.Utilities;
using Replay.Common.Implementation.Utilities.TimeManagement;
using Replay.Common.Contracts.Storage;
using Replay.Common.Containers.Implementation.Collections;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Logging;
using Replay.Common.Containers.Implementation.Buffers;
using System.Security.Cryptography;

namespace Replay.Agent.Implementation.Transfer.Checksum
{
    /// <summary>
    /// Allows calculating md5 hash of specified blocks.
    /// </summary>
    public sealed class BlockChecksumReader : IBlockChecksumReader
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Length of an MD5 digest in bytes. The output holds count × 16 bytes, so 3 marked sectors
        /// give 48 bytes of hashes.
        /// </summary>
        private const uint Md5Size = 16;

        /// <summary>
        /// Linked to the caller's token, so cancellation from outside stops the work, and this
        /// class can also cancel its own work on failure without touching the caller's source.
        /// Dispose releases it.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource;

        #region ctor

        public BlockChecksumReader(CancellationToken cancellationToken)
        {
            _cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            CancellationToken = _cancellationTokenSource.Token;
        }

        #endregion

        public CancellationToken CancellationToken { get; private set; }

        /// <summary>
        /// Gets the records checksum.
        /// </summary>
        public void GetRecordsChecksum(string volumeDisplayName, IVolume volumeInfo, Stream recordsOffsets,
            Stream recordsChecksums)
        {
            try 
            {
                var blockMap = new SparseBitmap(1);

                blockMap.Load(recordsOffsets);
                var totalCount = blockMap.CountSetBits();
                // The stopwatch is labelled with the total byte count: set bits × sector size.
                using (new AutoStopwatch("Calculating records checksum", (totalCount * Constants.RepositorySectorSize)))
                {
                    // Blocks the caller until the pipeline ends. Wait throws
                    // OperationCanceledException when the token fires and AggregateException when
                    // the task fails.
                    Process(volumeInfo, blockMap, (uint)totalCount, recordsChecksums)
                            .Wait(this.CancellationToken);
                }
            }
            catch
            {
                // When Wait gives up, the pipeline task may still be running. Cancelling the
                // linked source lets its pending reads and writes stop.
                _cancellationTokenSource.Cancel();
                _logger.Debug("Getting records checksum of {0} failed!", volumeDisplayName);
                throw;
            }
        }

        public async Task Process(IVolume volume, IBitmap blocksMap, uint count, Stream recordsChecksums)
        {
            // Read data for blocks
            var buffer = await ReadRecords(volume, blocksMap, count);

            // Calculate md5 for buffer
            var checksum = MakeChecksum(buffer);

            // Write it to output stream
            await WriteChecksumAsync(checksum, count, recordsChecksums);
        }

        /// <summary>
        /// Packs the marked sectors back to back, whatever their position on the volume. For
        /// extents (index 10, length 2) and (index 50, length 1), sectors 10–11 land at buffer
        /// sectors 0–1 and sector 50 lands at buffer sector 2. The buffer therefore holds exactly
        /// count sectors, in the order MakeChecksum hashes them.
        /// </summary>
        public async Task<IBuffer<byte>> ReadRecords(IVolume volume, IBitmap blocksMap, uint count)
        {
            // Create buffer
            var buffer = new AdHocBuffer<byte>(new byte[Constants.RepositorySectorSize * count]);

            // Read each block extent in bitmap into buffer
            uint currentBlockCount = 0;
            foreach (var extent in blocksMap.EnumerateExtents())
            {
                await volume.StartRead(buffer, currentBlockCount * Constants.RepositorySectorSize,
                                               extent.Index * Constants.RepositorySectorSize,
                                               extent.Length * Constants.RepositorySectorSize, null).WithCancellation(CancellationToken);
                // Running total in sectors; it sets where the next extent is written in the
                // buffer.
                currentBlockCount += (uint)extent.Length;
            }

            return buffer;
        }

        public void Dispose()
        {
            _cancellationTokenSource.Dispose();
        }

        /// <summary>
        /// Takes ownership of the buffer and disposes it in the finally block, so the caller must
        /// not use the buffer after this call.
        /// </summary>
        private static byte[] MakeChecksum(IBuffer<byte> records)
        {
            // Using 'using' statement for the following line won't set IBuffer back to CLR buffer 
            // as Managed and Disposable wrapper instances have to remain separately referenced (as implemented)
            // thus only using try-finally block

            var localRecords = records;
            try
            {
                // One hash is made per whole sector. For a buffer of 3 sectors, count is 3 and
                // hashResult is 48 bytes.
                var count = (uint)records.Length / Constants.RepositorySectorSize;
                var hashResult = new byte[count * Md5Size];
                // Parallel using cache-aware memory distribution, so, though it may feel redundant, it is recommended to use Parallel
                Parallel.For(0, count, (index, state) =>
                {
                    using (var md5 = MD5.Create())
                    {
                        // Each iteration writes only its own 16-byte slice at index × 16, so no
                        // locking is needed. Each iteration also creates its own MD5 instance,
                        // because hash algorithm instances cannot be shared across threads.
                        md5.ComputeHash(localRecords.Block, (int)index * (int)Constants.RepositorySectorSize, (int)Constants.RepositorySectorSize)
                           .CopyTo(hashResult, index * Md5Size);
                    }
                });
                return hashResult;
            }
            finally
            {
                records.Dispose();
            }
        }

        /// <summary>
        /// The count is written before the hashes, so a reader of the stream knows how many 16-byte
        /// entries follow.
        /// </summary>
        private async Task WriteChecksumAsync(byte[] checksum, uint count, Stream outputStream)
        {
            await outputStream.WriteRecordCountAsync(count, CancellationToken);

            // Write data to stream
            await outputStream.WriteAsync(checksum, 0, checksum.Length, CancellationToken);
        }
    }
}

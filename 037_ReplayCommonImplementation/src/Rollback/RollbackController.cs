namespace Replay.Common.Implementation.Rollback
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Concurrent;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Threading.Tasks;
    using System.IO;

    using global::Replay.Common.Contracts.Rollback;
    using global::Replay.Common.Containers.Contracts.Buffers;
    using global::Replay.Common.Containers.Contracts.Collections;
    using global::Replay.Common.Containers.Implementation.Buffers;
    using global::Replay.Common.Contracts.TevoLib;
    using global::Replay.Common.Ioc;
    using global::Replay.Logging;

    /// <summary>
    /// Rollback controller
    /// </summary>
    public class RollbackController : IDisposable
    {
        #region class variables and constants

        /// <summary>
        /// The default write block size.
        /// </summary>
        private const uint DefaultBlockSize = 512;

        /// <summary>
        /// Rollback read command
        /// </summary>
        private sealed class ReadCommand
        {
            /// <summary>
            /// Gets or sets a value indicating offset
            /// in bytes on the volume being restored.
            /// </summary>
            /// <value>Volume offset.</value>
            public ulong Offset { get; set; }

            /// <summary>
            /// Gets or sets a value indicating length in bytes to read.
            /// </summary>
            /// <value>The length value.</value>
            public uint Length { get; set; }
        }

        /// <summary>
        /// Rollback read block
        /// </summary>
        private sealed class ReadBlock : IDisposable
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="ReadBlock"/> class.
            /// </summary>
            /// <param name="offset">Offset.</param>
            /// <param name="length">Length.</param>
            public ReadBlock(ulong offset, uint length)
            {
                // The buffer is sized to the full requested length, so a reader can fill it in one
                // call; Length records how much of it the writer copies to the volume.
                this.Data = new AdHocBuffer<byte>(new byte[length]);
                this.Offset = offset;
                this.Length = length;
            }

            /// <summary>
            /// Gets the data buffer.
            /// </summary>
            /// <value>The data.</value>
            public IBuffer<byte> Data { get; private set; }

            /// <summary>
            /// Gets the offset in bytes of the data buffer relative to the start of the volume.
            /// </summary>
            /// <value>The offset of the block.</value>
            public ulong Offset { get; private set; }

            /// <summary>
            /// Gets the length of the data buffer in bytes.
            /// </summary>
            /// <value>The length of the block, in bytes.</value>
            public uint Length { get; private set; }

            /// <summary>
            /// Dispose this instance.
            /// </summary>
            public void Dispose()
            {
                // Data is nulled after disposal, so a second Dispose does nothing.
                if (this.Data != null)
                {
                    this.Data.Dispose();
                    this.Data = null;
                }
            }
        }

        /// <summary>
        /// Device name for e.g. "V:"
        /// </summary>
        private readonly string _virtualVolumeDriveLetter;

        /// <summary>
        /// Device name for e.g. "Z:"
        /// </summary>
        private readonly string _targetVolumeDriveLetter;

        /// <summary>
        /// Socket directory name
        /// </summary>
        private readonly string _socketDirectory;
        /// <summary>
        /// Rollback progress callback.
        /// </summary>
        private readonly RestoreVolumeCallback _callback;

        /// <summary>
        /// Count of readers to the aavdiskx driver
        /// </summary>
        private readonly uint _readerCount;

        /// <summary>
        /// Count of writers to the destination volume
        /// </summary>
        private readonly uint _writerCount;
        /// <summary>
        /// Read block size in bytes. It is divided by DefaultBlockSize to give the extent size in
        /// 512-byte units, so it should be a multiple of 512. For example, 65536 gives extents of
        /// at most 128 units; any remainder from the integer division is dropped.
        /// </summary>
        private readonly uint _readBlockSize;

        /// <summary>
        /// The client network operation timeout in seconds
        /// </summary>
        private readonly uint _networkTimeoutInSeconds;

        /// <summary>
        /// The blocks in pack.
        /// </summary>
        private readonly uint _blocksInPack;

        /// <summary>
        /// The rollback finished event
        /// </summary>
        private readonly ManualResetEvent _rollbackFinishedEvent;

        /// <summary>
        /// The restore volume progress parameters.
        /// </summary>
        private RestoreVolumeProgressParameters _progressParameters;

        /// <summary>
        /// Quoted from win32vdev.h ... For performance, please make sure you do not issue restore commands less frequently
        /// than this interval. This means when you call RestoreVolume, we sets up a thread to issue call back and then return
        /// immediately. It is possible that when agent side is restoring the volume and agent side's call back thread is called next,
        /// agent side's call back function get called before driver side's call back function is called even the next time. In this
        /// case when driver side's call back is finally called, agent side may already in new restore state and driver side's thread
        /// may command agent side to terminate the restore with errors. To avoid this situation please make sure while agent's call back
        /// function is doing restore, driver side's technically will not call back in the next timeout.
        /// </summary>
        public const uint ProgressCallbackCallInterval = 1000;

        /// <summary>
        /// Write streams created by the <see cref="WriterTask"/> method.
        /// </summary>
        private List<System.IO.FileStream> _writeStreams = new List<FileStream>();

        /// <summary>
        /// Write streams lock.
        /// </summary>
        private readonly object _writeStreamsLock = new object();

        /// <summary>
        /// Dispose: Has Dispose already been called?
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// The global logger.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        #endregion

        #region public ctor and interface methods

        /// <summary>
        /// Initializes a new instance of the <see cref="RollbackController"/> class.
        /// </summary>
        /// <param name="virtualVolumeDriveLetter">Virtual volume drive letter.</param>
        /// <param name="targetVolumeDriveLetter">Target volume drive letter.</param>
        /// <param name="socketDirectory">Socket directory of aavdisk drivers.</param>
        /// <param name="callback">Rollback progress callback.</param>
        /// <param name="readerCount">Reader count.</param>
        /// <param name="writerCount">Writer count.</param>
        /// <param name="readBlockSize">Block size for reading with aavdisk drivers.</param>
        /// <param name="blocksInPack">Blocks in pack.</param>
        /// <param name="networkTimeoutInSeconds">Socket operations timeout in seconds</param>
        public RollbackController(
            string virtualVolumeDriveLetter,
            string targetVolumeDriveLetter,
            string socketDirectory,
            RestoreVolumeCallback callback,
            uint readerCount,
            uint writerCount,
            uint readBlockSize,
            uint blocksInPack,
            uint networkTimeoutInSeconds = 0)
        {
            this._virtualVolumeDriveLetter = virtualVolumeDriveLetter;
            this._targetVolumeDriveLetter = targetVolumeDriveLetter;
            this._socketDirectory = socketDirectory;
            this._callback = callback;
            this._readerCount = readerCount;
            this._writerCount = writerCount;
            this._readBlockSize = readBlockSize;
            this._blocksInPack = blocksInPack;
            this._networkTimeoutInSeconds = networkTimeoutInSeconds;
            this._rollbackFinishedEvent = new ManualResetEvent(false);
            this._disposed = false;
        }

        /// <summary>
        /// Releases all resource used by the <see cref="RollbackController"/> object.
        /// </summary>
        /// <remarks>Call <see cref="Dispose"/> when you are finished using the <see cref="RollbackController"/>. The
        /// <see cref="Dispose"/> method leaves the <see cref="RollbackController"/> in an unusable state. After
        /// calling <see cref="Dispose"/>, you must release all references to the <see cref="RollbackController"/> so
        /// the garbage collector can reclaim the memory that the <see cref="RollbackController"/> was occupying.</remarks>
        public void Dispose()
        {
            if (!this._disposed)
            {
                RemoveAllWriteStreams();

                this._disposed = true;
            }
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Removes all write streams.
        /// </summary>
        public void RemoveAllWriteStreams()
        {
            lock(this._writeStreamsLock)
            {
                foreach(var stream in this._writeStreams)
                {
                    if (stream != null)
                    {
                        stream.Close();
                    }
                }

                this._writeStreams.Clear();
            }
        }

        /// <summary>
        /// Starts the rollback process.
        /// This method is async.
        /// </summary>
        /// <returns>Background task of rollback process.</returns>
        /// <param name="restoreBitmap">Restore bitmap.</param>
        /// <param name="totalBytesToRestore">The total bytes to restore.</param>
        /// <param name="bytesRestoredSoFar">The bytes restored so far.</param>
        public Task StartRollback(IBitmap restoreBitmap, long totalBytesToRestore = 0, long bytesRestoredSoFar = 0)
        {
            var cancellationTokenSource = new CancellationTokenSource();
            var cancellationToken = cancellationTokenSource.Token;

            // The bounded capacity limits memory to _blocksInPack filled buffers waiting in the
            // queue. Readers block on Add while writers fall behind. BlockingCollection rejects a
            // capacity of zero.
            var blocks = new BlockingCollection<ReadBlock>((int)this._blocksInPack);
            // Commands are unbounded, so the generator can walk the whole bitmap without waiting
            // for readers.
            var commands = new BlockingCollection<ReadCommand>();

            this._progressParameters = new RestoreVolumeProgressParameters();
            // When no total is given, each set bitmap bit counts as one 512-byte unit. For
            // example, 2048 set bits give 1,048,576 bytes.
            this._progressParameters.TotalBytesToRestore = (long)(totalBytesToRestore != 0
                                ? (ulong)totalBytesToRestore
                                : restoreBitmap.CountSetBits() * DefaultBlockSize);
            this._progressParameters.BytesRestoredSoFar = bytesRestoredSoFar;

            // Closes any streams left from an earlier run, so the list holds only this run's
            // writer streams.
            RemoveAllWriteStreams();

            return Task.Factory.StartNew(() =>
            {
                var writerTasks = new List<Task>();
                var readerTasks = new List<Task>();

                // Writers start first. Because the block queue is bounded, readers would stall on
                // Add until writers drain it.
                for (var i = 0; i < this._writerCount; i++)
                {
                    writerTasks.Add(
                        Task.Factory.StartNew(() => this.WriterTask(cancellationTokenSource, blocks), cancellationToken));
                }

                for (var i = 0; i < this._readerCount; i++)
                {
                    readerTasks.Add(
                        Task.Factory.StartNew(() => this.ReaderTask(cancellationToken, blocks, commands), cancellationToken));
                }

                // Set when every writer has ended, whether it finished or failed. The progress
                // loop stops on this event.
                Task.Factory.ContinueWhenAll(writerTasks.ToArray(), _ => this._rollbackFinishedEvent.Set());
                // Once all readers are done, no more blocks can arrive. Completing the queue lets
                // the writers' consuming loops end after draining it; without this they would wait
                // forever.
                Task.Factory.ContinueWhenAll(readerTasks.ToArray(), _ => blocks.CompleteAdding());

                // Readers block on the command queue until the generator adds commands or
                // completes it.
                var generatorTask = Task.Factory.StartNew(
                    () => this.CommandsGeneratorTask(cancellationToken, restoreBitmap, commands),
                    cancellationToken);

                Task progressTask = null;
                if (this._callback != null)
                {
                    progressTask = Task.Factory.StartNew(() => this.RunProgressCallbackTask(cancellationTokenSource), cancellationToken);
                }

                var taskList = new List<Task>(writerTasks);
                taskList.AddRange(readerTasks);
                taskList.Add(generatorTask);
                if (progressTask != null)
                {
                    taskList.Add(progressTask);
                }

                // After every task has ended, any blocks still queued are disposed. This happens,
                // for example, after cancellation or a writer failure.
                Task.Factory.ContinueWhenAll(
                    taskList.ToArray(),
                    _ =>
                    {
                        foreach (var b in blocks.GetConsumingEnumerable())
                        {
                            b.Dispose();
                        }
                    });

                // WaitAll rethrows task failures as an AggregateException, so the returned task
                // faults when any worker fails.
                Task.WaitAll(taskList.ToArray());
            }, cancellationToken);
        }
        #endregion

        #region private members

        /// <summary>
        /// Each writer opens its own stream on the target volume. FileShare.ReadWrite lets several
        /// writers hold it open together. Streams are registered so RemoveAllWriteStreams and
        /// Dispose can close them.
        /// </summary>
        private void WriterTask(
            CancellationTokenSource cancellationTokenSource,
            BlockingCollection<ReadBlock> blocks)
        {
            try
            {
                var fileStream = File.Open(this._targetVolumeDriveLetter, FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
                if (fileStream != null)
                {
                    lock (this._writeStreamsLock)
                    {
                        this._writeStreams.Add(fileStream);
                    }

                    var fileStreamLength = fileStream.Length;

                    // Cancelling the token throws OperationCanceledException out of the loop, and
                    // the catch below handles it.
                    foreach (var b in blocks.GetConsumingEnumerable(cancellationTokenSource.Token))
                    {
                        try
                        {
                            // Blocks arrive from several readers in any order, so every write
                            // seeks to its own absolute offset.
                            fileStream.Seek((long)b.Offset, SeekOrigin.Begin);
                            fileStream.Write(b.Data.Block, 0, (int)b.Length);
                            _logger.Trace("Block offset '{0}', length '{1}' has been written to the volume", b.Offset, b.Length);

                            // Several writers add at once while the progress callback reads the
                            // value, so the add must be atomic.
                            Interlocked.Add(ref this._progressParameters.BytesRestoredSoFar, b.Length);
                        }
                        finally
                        {
                            // The writer owns the block once it is taken from the queue, so it
                            // frees the buffer even if the write fails.
                            b.Dispose();
                        }
                    }
                }
            }
            catch
            {
                // Completing the queue on failure makes readers' Add throw instead of blocking
                // forever on a full queue that no writer drains.
                if (!blocks.IsAddingCompleted)
                {
                    blocks.CompleteAdding();
                }

                throw;
            }
            finally
            {
                _logger.Debug("Writer task has finished");
            }
        }

        /// <summary>
        /// Invokes the progress callback about once per ProgressCallbackCallInterval milliseconds
        /// until the rollback is cancelled or finished. The parameters object is pinned only for
        /// the duration of each call, so the pointer passed is valid only inside the callback.
        /// </summary>
        private void RunProgressCallbackTask(CancellationTokenSource cancellationTokenSource)
        {
            while (!cancellationTokenSource.IsCancellationRequested)
            {
                GCHandle progressParametersHandle = GCHandle.Alloc(
                    this._progressParameters,
                    GCHandleType.Pinned);
                try
                {
                    IntPtr progressParametersPtr = progressParametersHandle.AddrOfPinnedObject();

                    var callbackResult = this._callback(progressParametersPtr);
                    _logger.Trace("Progress callback fired. Bytes restored so far: '{0}'", this._progressParameters.BytesRestoredSoFar);
                    // This callback result cancels the whole rollback. The continue skips the
                    // sleep, and the loop condition then ends the loop.
                    if (callbackResult == unchecked((int)0x80000007))
                    {
                        cancellationTokenSource.Cancel();
                        continue;
                    }

                    // The event is checked after the callback, so one last progress report is made
                    // after the writers end.
                    bool signaledRollbackFinished = this._rollbackFinishedEvent.WaitOne(0);
                    if (signaledRollbackFinished)
                    {
                        break;
                    }
                    Thread.Sleep((int)RollbackController.ProgressCallbackCallInterval);
                }
                finally
                {
                    // Free the handle
                    progressParametersHandle.Free();
                }
            }
        }

        /// <summary>
        /// Each reader resolves its own IRollbackDataReader, so every reader has a separate
        /// connection and no read state is shared.
        /// </summary>
        private void ReaderTask(CancellationToken cancellationToken, BlockingCollection<ReadBlock> blocks, BlockingCollection<ReadCommand> commands)
        {
            try
            {
                using (var reader = Container.Current.Resolve<IRollbackDataReader>())
                {
                    reader.Init(
                        this._virtualVolumeDriveLetter,
                        this._socketDirectory,
                        this._networkTimeoutInSeconds);
                    foreach (var command in commands.GetConsumingEnumerable(cancellationToken))
                    {
                        var block = new ReadBlock(command.Offset, command.Length);
                        try
                        {
                            // The block is queued only after a complete read. Until Add succeeds,
                            // the reader still owns it and disposes it on failure.
                            reader.Read(block.Data.Block, block.Offset, block.Length);
                            blocks.Add(block);
                            _logger.Trace("Block offset '{0}', length '{1}' has been added in queue", block.Offset, block.Length);
                        }
                        catch
                        {
                            if (block != null)
                            {
                                block.Dispose();
                            }

                            throw;
                        }
                    }
                }
            }
            finally
            {
                _logger.Debug("Reader task has finished");
            }
        }

        /// <summary>
        /// Turns bitmap extents into read commands in bytes. For example, an extent at index 2048
        /// with length 128 becomes offset 1,048,576 and length 65,536.
        /// </summary>
        private void CommandsGeneratorTask(CancellationToken cancellationToken, IBitmap restoreBitmap, BlockingCollection<ReadCommand> commands)
        {
            try
            {
                var groups = restoreBitmap.EnumerateExtents(this._readBlockSize / DefaultBlockSize);
                foreach (var pair in groups)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    var command = new ReadCommand()
                    {
                        Offset = pair.Index * DefaultBlockSize,
                        Length = (uint)pair.Length * DefaultBlockSize,
                    };

                    commands.Add(command);
                }
            }
            finally
            {
                // Completing in finally lets readers finish even when enumeration fails or is
                // cancelled.
                commands.CompleteAdding();
                _logger.Debug("Commands generator task has finished");
            }
        }

        #endregion
    }
}

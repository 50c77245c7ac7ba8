using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;

namespace Replay.Common.Contracts.Cloud
{
    /// <summary> 
    /// Describes read request.
    /// </summary>
    public class ReadRequest<T> : IDisposable
    {
        /// <summary>
        /// Separate locks guard the block counter and the byte counter, so updates to one never
        /// wait on the other.
        /// </summary>
        private readonly object _lockBlocks;
        private readonly object _lockBytes;

        private int _remainingBlockCount;
        private int _processedBytes;

        /// <summary> 
        /// Initializes a new instance of the <see cref="ReadRequest{T}"/> class.
        /// </summary>
        /// <param name="blockOffset">Offset relative to the beginning of each block.</param>
        /// <param name="blockLength">Desired length of the block.</param>
        /// <param name="dataBuffer">Data buffer.</param>
        public ReadRequest(ulong blockOffset, uint blockLength, T dataBuffer)
        {
            BlockOffset = blockOffset;
            BlockLength = blockLength;
            DataBuffer = dataBuffer;

            CompleteEvent = new ManualResetEvent(false);
            Exceptions = new BlockingCollection<Exception>();

            StartTime = DateTime.Now;

            RequestId = Guid.NewGuid();
            // The counter starts at blockLength and counts down; completion fires once it drops
            // below one. For example, a length of 3 completes after three calls to ProcessBlock
            // with the default argument of 1.
            _remainingBlockCount = (int)blockLength;

            _lockBlocks = new object();
            _processedBytes = 0;

            _lockBytes = new object();
        }

        /// <summary>
        /// Created fresh for every request, so two requests never share an identifier.
        /// </summary>
        public Guid RequestId { get; private set; }

        /// <summary>
        /// Number of blocks that remain to be processed.
        /// </summary>
        public int RemainingBlockCount
        {
            get 
            {
                lock (_lockBlocks) 
                    return _remainingBlockCount;
            }
        }

        /// <summary>
        /// Get time block started
        /// </summary>
        public DateTime StartTime { get; private set; }

        /// <summary>
        /// Get time block finished
        /// </summary>
        public DateTime EndTime { get; private set; }

        /// <summary>
        /// Get offset for the requested block
        /// </summary>
        public ulong BlockOffset { get; private set; }

        /// <summary>
        /// Get length of the requested block
        /// </summary>
        public uint BlockLength { get; private set; }

        /// <summary>
        /// Get data buffer
        /// </summary>
        public T DataBuffer { get; private set; }

        /// <summary>
        /// Read complete signal
        /// </summary>
        public ManualResetEvent CompleteEvent { get; private set; }

        /// <summary>
        /// Read exceptions
        /// </summary>
        public BlockingCollection<Exception> Exceptions { get; private set; }

        /// <summary>
        /// Determine if current request completed with exception
        /// </summary>
        public bool IsRequestFailed
        {
            // True as soon as any exception has been recorded, even while other blocks are still
            // being processed.
            get { return Exceptions.Any(); }
        }

        /// <summary>
        /// The length of processed data in bytes.
        /// </summary>
        public int ProcessedBytes
        {
            get 
            {
                lock (_lockBytes)
                    return _processedBytes;
            }
        }

        /// <summary>
        /// After disposal CompleteEvent and Exceptions are null, so a later call to ProcessBlock,
        /// FailRequest or IsRequestFailed throws NullReferenceException. Calling Dispose twice does
        /// nothing on the second call.
        /// </summary>
        public void Dispose()
        {
            if (CompleteEvent != null)
            {
                CompleteEvent.Dispose();
                CompleteEvent = null;
            }

            if (Exceptions != null)
            {
                Exceptions.Dispose();
                Exceptions = null;
            }

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Shows that bytes processed
        /// </summary>
        public void ProcessBytes(int processedBytes)
        {
            lock (_lockBytes)
            {
                _processedBytes += processedBytes;
            }
        }

        /// <summary>
        /// Shows that block readen
        /// </summary>
        /// <param name="blocksToProcess">Count of blocks that have been processed.</param>
        public void ProcessBlock(int blocksToProcess = 1)
        {
            lock (_lockBlocks)
            {
                // The value -1 is a sentinel that zeroes the counter, which forces completion no
                // matter how many blocks remain.
                if (blocksToProcess == -1)
                    _remainingBlockCount = 0;
                else
                    _remainingBlockCount -= blocksToProcess;

                // The check is below one, not equal to zero, so over-counting still completes the
                // request, and EndTime and Set are applied again on each later call.
                if (_remainingBlockCount < 1)
                {
                    EndTime = DateTime.Now;
                    CompleteEvent.Set();
                }
            }
        }

        /// <summary>
        /// Shows that request failed
        /// </summary>
        /// <param name="exception">Exception to handle</param>
        /// <param name="failedBlocksCount">Count of blocks that have been failed.</param>
        public void FailRequest(Exception exception, int failedBlocksCount = -1)
        {
            Exceptions.Add(exception);
            // The exception is recorded before ProcessBlock sets the event, so a waiter woken by
            // completion already sees IsRequestFailed as true. The default of -1 completes the
            // whole request on the first failure.
            ProcessBlock(failedBlocksCount);
        }
    }
}

namespace Replay.Common.Containers.Implementation.Buffers
{
    using System;
    using System.IO;

    using Replay.Common.Containers.Contracts.Buffers;
    using Replay.Logging;

    /// <summary>
    /// A factory to create instances of objects implementing <see cref="ICircularBuffer"/> interface.
    /// </summary>
    public class CircularBufferFactory : ICircularBufferFactory
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILogger Logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Creates an instance of an object implementing <see cref="ICircularBuffer"/> interface.
        /// </summary>
        /// <param name="file">Path to the file to be used as a circular buffer.</param>
        /// <param name="maxSize">Maximum size of circular buffer.</param>
        /// <returns>An instance of an object implementing <see cref="ICircularBuffer"/> interface.</returns>
        public ICircularBuffer Create(string file, long maxSize) 
        {
            // Any IOException from the memory-mapped buffer falls back to the file-based buffer
            // with the same file and maxSize; other exception types propagate.
            try
            {
                return new MmfCircularBuffer(file, maxSize);
            }
            catch (IOException ioException)
            {
                Logger.WarnException(ioException, "There is no ability to create circular buffer based on memory mapped file due to lack of virtual memory. Will use file based circular buffer. This may affect performance.");

                return new FileBasedCircularBuffer(file, maxSize);
            }
        }
        
        /// <summary>
        /// Creates an instance of an object implementing <see cref="ICircularBuffer"/> interface.
        /// </summary>
        /// <param name="releaseCallback">Callback called when object is released.</param>
        /// <param name="file">Path to the file to be used as a circular buffer.</param>
        /// <param name="maxSize">Maximum size of circular buffer.</param>
        /// <returns>An instance of an object implementing <see cref="ICircularBuffer"/> interface.</returns>
        public ICircularBuffer CreateFileCircularBuffer(Action releaseCallback, string file, long maxSize)
        {
            // This is always file-based and never attempts memory mapping. releaseCallback goes to
            // the buffer unchanged.
            return new FileBasedCircularBuffer(releaseCallback, file, maxSize);
        }
    }
}

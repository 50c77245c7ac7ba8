namespace Replay.Common.Containers.Implementation.Buffers
{
    using System.Diagnostics;
    using System.Threading;

    using Replay.Logging;

    /// <summary>
    /// Counts the number of allocated ad-hoc buffers.
    /// </summary>
    public static class AdHocBufferCounter
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// The counter.
        /// </summary>
        private static long _count;

        /// <summary>
        /// Gets or sets a value indicating whether compiler services are used in order to capture, for each ad-hoc buffer, the stack trace at the time of allocation.
        /// </summary>
        /// <remarks>
        /// Capturing the stack trace is very expensive.
        /// </remarks>
        public static bool EnableEnhancedLeakDebugging { get; set; }

        /// <summary>
        /// Reads and clears the count of allocated buffers.
        /// </summary>
        /// <returns>The count.</returns>
        public static long ReadAndClearAllocatedBufferCount()
        {
            // Returns the value read before the reset.
            long previous = Interlocked.Read(ref _count);
            Interlocked.Exchange(ref _count, 0);
            return previous;
        }

        /// <summary>
        /// Increments the allocated buffer count.
        /// </summary>
        internal static void IncrementAllocatedBufferCount()
        {
            // Interlocked.Increment returns the new value, so the traced count is the one this
            // call produced even when other threads update the counter at the same time.
            _logger.Trace("Incremented allocated buffer count to {0}", Interlocked.Increment(ref _count));
        }

        /// <summary>
        /// Decrements the allocated buffer count.
        /// </summary>
        internal static void DecrementAllocatedBufferCount()
        {
            // After ReadAndClearAllocatedBufferCount, buffers acquired earlier are still
            // decremented from zero, so the count can drop below zero.
            _logger.Trace("Decremented allocated buffer count to {0}", Interlocked.Decrement(ref _count));
        }
    }
}

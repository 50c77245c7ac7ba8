namespace Replay.Common.Containers.Implementation.Buffers
{
    using System;
    using System.Diagnostics;

    using Replay.Common.Containers.Contracts.Buffers;
    using Replay.Common.Containers.Contracts.Collections;
    using Replay.Common.Containers.Implementation.Resources;
    using Replay.Logging;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Provides an ad-hoc buffer of elements of a specified unmanaged type.
    /// </summary>
    /// <typeparam name="T">The parameter type.</typeparam>
    [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1506:AvoidExcessiveClassCoupling",
            Justification = "Reviewed. Suppression is OK here.")]
    public sealed class AdHocBufferFromAllocator<T> : AdHocBuffer<T>
        where T : struct
    {
        /// <summary>
        /// The logger.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Reviewed. Suppression is OK here.")]
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// The buffer allocator.
        /// </summary>
        private readonly IBufferAllocator<T> _allocator;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdHocBufferFromAllocator{T}"/> class.
        /// </summary>
        /// <param name="size">
        /// The number of elements in the buffer.
        /// </param>
        /// <param name="allocator">
        /// The buffer allocator. The buffer will be automatically released to the specified allocator when this buffer is disposed.
        /// </param>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA2214:DoNotCallOverridableMethodsInConstructors",
            Justification = "Reviewed. This does not call overridable methods")]
        public AdHocBufferFromAllocator(ulong size, IBufferAllocator<T> allocator)
            : base(new T[size])
        {
            // Kept so that Dispose(true) can hand this buffer back to the allocator's lookaside
            // list.
            _allocator = allocator;
            // Construction does not touch AdHocBufferCounter. Only OnAcquired increments it and
            // Dispose(true) decrements it, so the counter follows acquisitions rather than
            // allocations.
            CaptureAllocationContext();

            // Don't need the finalizer. The only thing we need to do is decrement the buffer counter when acquired.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="AdHocBufferFromAllocator{T}"/> class.
        /// </summary>
        ~AdHocBufferFromAllocator()
        {
            // Reaching here means the buffer was acquired, and so re-registered by OnAcquired, but
            // never disposed. Dispose(false) only logs.
            Dispose(false);
        }

        /// <summary>
        /// Gets the allocation stack trace.
        /// </summary>
        internal StackTrace AllocationStackTrace { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether this buffer is in its lookaside list.
        /// </summary>
        internal bool InLookasideList
        {
            get
            {
                // This is the inverse of the base Active flag: a buffer sitting in the lookaside
                // list is inactive, and an acquired one is active.
                return !Active;
            }

            set
            {
                Active = !value;
            }
        }

        /// <summary>
        /// Called when acquired.
        /// </summary>
        internal void OnAcquired()
        {
            // Each acquisition records a fresh stack trace when leak debugging is on, so a leak
            // report points at the latest caller rather than the first allocation.
            CaptureAllocationContext();

            AdHocBufferCounter.IncrementAllocatedBufferCount();

            // Need the finalizer again.
            GC.ReRegisterForFinalize(this);
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        /// <param name="disposing">
        /// A value indicating whether <see cref="IDisposable.Dispose()"/> was called.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finalizer must be suppressed before Release. Once released, another thread
                // can acquire this buffer and re-register it for finalization, and a suppress made
                // afterwards would cancel that.
                GC.SuppressFinalize(this);
                AdHocBufferCounter.DecrementAllocatedBufferCount();

                // Release this buffer to the allocator.
                ((ILookasideList<IBuffer<T>>)_allocator).Release(this);

                ClearAllocationContext();
            }
            else
            {
                // This indicates a memory leak since dispose wasn't called before the garbage collector detected that not references exist to this buffer.
                // Depending on how things are configured, the this buffer may be dead (subject to garbage collection) or may still exist if it has been resurrected (back into the lookaside list).
                // It's important to log the stack trace as indicated by AdHocBufferCounter.EnableEnhancedLeakDebugging
                if (_logger != null)
                {
                    // Without leak debugging, AllocationStackTrace is null and the message says so
                    // instead of showing a trace.
                    _logger.Error(
                        ContainersImplementationLocalization.AdHocBufferIsBeingFinalizedButShouldBeDisposed,
                        typeof(T),
                        AllocationStackTrace == null ? ContainersImplementationLocalization.LeakDebuggingIsNotEnabled : AllocationStackTrace.ToString());
                }
            }
        }

        /// <summary>
        /// Maybe captures the allocation stack trace.
        /// </summary>
        private void CaptureAllocationContext()
        {
            if (AdHocBufferCounter.EnableEnhancedLeakDebugging)
            {
                // false skips file names and line numbers, which makes an already costly capture
                // cheaper.
                AllocationStackTrace = new StackTrace(false);
            }
        }

        /// <summary>
        /// Clears the allocation context
        /// </summary>
        private void ClearAllocationContext()
        {
            AllocationStackTrace = null;
        }
    }
}

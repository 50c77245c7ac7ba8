namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    using System.Collections.Concurrent;

    /// <summary>
    /// Pool of data processing contexts: a context is made when none is free, and returns to the
    /// pool when its user disposes it.
    /// </summary>
    /// <typeparam name="TContext">Type of the contexts held.</typeparam>
    public sealed class EncryptionDataProcessingContextHolder<TContext> : IEncryptionDataProcessingContextHolder<TContext>
        where TContext : class, IEncryptionDataProcessingContext, new()
    {
        /// <summary>
        /// 1024 records of 8192 bytes, 8 MiB of data per operation.
        /// </summary>
        public const uint DefaultMaxRecordsPerOperation = 1024;

        private readonly ConcurrentBag<IEncryptionDataProcessingContext> _contexts = new ConcurrentBag<IEncryptionDataProcessingContext>();

        public EncryptionDataProcessingContextHolder()
        {
            MaxRecordsPerOperation = DefaultMaxRecordsPerOperation;
        }

        public uint MaxRecordsPerOperation { get; private set; }

        public TContext ObtainDataProcessingContext()
        {
            IEncryptionDataProcessingContext context;
            if (_contexts.TryTake(out context))
            {
                return (TContext)context;
            }

            var created = new TContext();
            created.Initialize(_contexts, MaxRecordsPerOperation);
            return created;
        }

        public void Dispose()
        {
            IEncryptionDataProcessingContext context;
            while (_contexts.TryTake(out context))
            {
                context.Destroy();
            }
        }
    }
}

namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    using System;

    /// <summary>
    /// Interface for classes which hold instances of <see cref="IEncryptionDataProcessingContext"/>.
    /// </summary>
    /// <typeparam name="TContext">Type of the context contained in this instance.</typeparam>
    public interface IEncryptionDataProcessingContextHolder<out TContext>
        : IDisposable
        where TContext : class, IEncryptionDataProcessingContext, new()
    {
        /// <summary>
        /// Gets the max count of records per operation.
        /// </summary>
        /// <value>The Max count of records per operation.</value>
        uint MaxRecordsPerOperation { get; }

        /// <summary>
        /// Obtains the data processing context.
        /// </summary>
        /// <returns>The data processing context.</returns>
        TContext ObtainDataProcessingContext();
    }
}

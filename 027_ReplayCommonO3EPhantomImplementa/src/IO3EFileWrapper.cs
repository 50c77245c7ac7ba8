namespace Replay.Common.O3E.Phantom.Implementation
{
    using System;
    using Replay.Common.O3E.Phantom.Contracts;

    /// <summary>
    /// Interface for classes, which wrap <see cref="IO3EFile"/>
    /// </summary>
    public interface IO3EFileWrapper : IDisposable
    {
        /// <summary>
        /// Gets the file.
        /// </summary>
        /// <value>The file.</value>
        IO3EFile File { get; }
    }
}

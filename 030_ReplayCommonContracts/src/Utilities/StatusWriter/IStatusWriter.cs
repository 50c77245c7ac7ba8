namespace Replay.Common.Contracts.Utilities.StatusWriter
{
    using System;

    /// <summary>
    /// This interface provides methods for writing status messages during long-running processes.
    /// </summary>
    public interface IStatusWriter : IDisposable
    {
        /// <summary>
        /// Writes the provided status message.
        /// The message may be logged, written to the console, or transmitted to the server.
        /// </summary>
        /// <param name="status">The status message to write.</param>
        void WriteStatus(string status);

        /// <summary>
        /// Writes the provided error status message.
        /// The message may be logged, written to the console, or transmitted to the server.
        /// </summary>
        /// <param name="status">The error status message to write.</param>
        void WriteErrorStatus(string status);

        /// <summary>
        /// Writes the provided child process status message.
        /// The message may be logged, written to the console, or transmitted to the server.
        /// </summary>
        /// <param name="status">The child process status message to write.</param>
        void WriteChildProcessStatus(string status);

        /// <summary>
        /// Pushes buffered messages out to the destination.
        /// </summary>
        void Flush();
    }
}

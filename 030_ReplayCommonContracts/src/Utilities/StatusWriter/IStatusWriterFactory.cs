namespace Replay.Common.Contracts.Utilities.StatusWriter
{
    using System.Text;

    using Replay.Logging;

    /// <summary>
    /// Provides facility methods for creating <c>IStatusWriter</c> objects.
    /// </summary>
    public interface IStatusWriterFactory
    {
        /// <summary>
        /// Creates a new <c>IStatusWriter</c> object that logs status messages 
        /// to the log configured with <paramref name="logFileName"/>.
        /// </summary>
        /// <remarks>
        /// Since the log configuration is global, you should synchronize all access to this method 
        /// so that concurrent calls from different threads do not interfere with one another.
        /// </remarks>
        IStatusWriter Create(string logFileName);

        /// <summary>
        /// Creates a new <c>IStatusWriter</c> object that logs status messages
        /// via the <paramref name="logger"/> object.
        /// </summary>
        IStatusWriter Create(ILogger logger);

        /// <summary>
        /// Creates a new <c>IStatusWriter</c> object that stores status messages
        /// in the <paramref name="output"/> buffer instead of writing them into a log file.
        /// </summary>
        /// <param name="output">Intended for storing outputted log messages.</param>
        /// <param name="errorOutput">Intended for storing error log messages.</param>
        /// <returns>
        /// An <c>IStatusWriter</c> object that stores status messages in the string builder objects.
        /// </returns>
        IStatusWriter Create(StringBuilder output, StringBuilder errorOutput);
    }
}

namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;
    using System.Runtime.Serialization;
    using Replay.Common.Contracts;

    /// <summary>
    /// Represents errors that are thrown while working with performance sessions.
    /// </summary>
    /// <seealso cref="ReplayException" />
    [Serializable]
    public class PerformanceSessionException : ReplayException
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PerformanceSessionException" /> class.
        /// </summary>
        public PerformanceSessionException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PerformanceSessionException" /> class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="exception">The inner exception.</param>
        public PerformanceSessionException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PerformanceSessionException" /> class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public PerformanceSessionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PerformanceSessionException" /> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext" /> that contains contextual information about the source or destination.</param>
        protected PerformanceSessionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}

namespace Replay.Common.Contracts.NetworkAccess
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The exception thrown on attempt to open a new network connection using NetworkCredentialsProvider when there is already an active connection.
    /// </summary>
    [Serializable]
    public class MultipleConnectionsException : ReplayException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MultipleConnectionsException"/> class.
        /// </summary>
        public MultipleConnectionsException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultipleConnectionsException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public MultipleConnectionsException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultipleConnectionsException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">The inner exception.</param>
        public MultipleConnectionsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultipleConnectionsException"/> class.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        protected MultipleConnectionsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

namespace Replay.Common.VddkApi.Contracts.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The exception that is thrown when there is an error when attempting to Cleanup operation.
    /// </summary>
    [Serializable]
    public class VddkApiCleanupFailedException : VddkApiOperationFailedException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiCleanupFailedException" /> class.
        /// </summary>
        /// <param name="server">The server name.</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiCleanupFailedException(string server, Exception innerException) 
            : base(BuildMessage("Cleanup", innerException, "server", server), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiCleanupFailedException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> context that contains contextual information about the source or destination.</param>
        /// <exception cref="SerializationException">The class name is null or <see cref="Exception.HResult"/> is zero (0). </exception>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null</exception>
        protected VddkApiCleanupFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

namespace Replay.Common.VddkApi.Contracts.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The exception that is thrown when the worker process is into a corrupted state and should be restarted outside.
    /// </summary>
    [Serializable]
    public class VddkApiProcessCorruptedStateException : VddkApiOperationFailedException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiProcessCorruptedStateException" /> class.
        /// </summary>
        /// <param name="message">The message explanation.</param>
        public VddkApiProcessCorruptedStateException(string message) 
            : base(message, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiProcessCorruptedStateException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> context that contains contextual information about the source or destination.</param>
        /// <exception cref="SerializationException">The class name is null or <see cref="Exception.HResult"/> is zero (0). </exception>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null</exception>
        protected VddkApiProcessCorruptedStateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

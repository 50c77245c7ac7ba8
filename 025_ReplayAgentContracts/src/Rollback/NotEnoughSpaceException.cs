namespace Replay.Agent.Contracts.Rollback
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts;
    
     /// <summary>
    /// Defines an exception that is thrown if there is not enough space to perform a rollback.
    /// </summary>
    [Serializable]
    public class NotEnoughSpaceException : ReplayException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotEnoughSpaceException"/> class.
        /// </summary>
        ///
        /// <param name="message"> The message. </param>
        public NotEnoughSpaceException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotEnoughSpaceException"/> class.
        /// </summary>
        ///
        /// <param name="message"> The message. </param>
        /// <param name="innerException"> The inner exception. </param>
        public NotEnoughSpaceException(string message, Exception innerException) : base(message, innerException)
        {
        }

         /// <inheritdoc />
        public NotEnoughSpaceException()
        {
        }

         /// <inheritdoc />
       protected NotEnoughSpaceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

namespace Replay.Common.VddkApi.Contracts.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    using NativeTypes;

    /// <summary>
    /// The exception that is thrown when there is an error when attempting to EndAccess operation.
    /// </summary>
    [Serializable]
    public class VddkApiEndAccessFailedException : VddkApiOperationFailedException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiEndAccessFailedException" /> class.
        /// </summary>
        /// <param name="machine">The server of the VMDK (used for authentication).</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiEndAccessFailedException(string machine, Exception innerException) 
            : base(BuildMessage("EndAccess", innerException, "machine", machine), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiEndAccessFailedException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> context that contains contextual information about the source or destination.</param>
        /// <exception cref="SerializationException">The class name is null or <see cref="Exception.HResult"/> is zero (0). </exception>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null</exception>
        protected VddkApiEndAccessFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

namespace Replay.Common.VddkApi.Contracts.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    using NativeTypes;

    /// <summary>
    /// The exception that is thrown when there is an error when attempting to Disconnect operation.
    /// </summary>
    [Serializable]
    public class VddkApiDisconnectFailedException : VddkApiOperationFailedException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiDisconnectFailedException" /> class.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiDisconnectFailedException(IVddkDiskHandle diskHandle, Exception innerException) 
            : base(BuildMessage("Disconnect", innerException, "diskHandle", diskHandle), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiDisconnectFailedException" /> class.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiDisconnectFailedException(IntPtr diskHandle, Exception innerException)
            : base(BuildMessage("Disconnect", innerException, "diskHandle", diskHandle), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiDisconnectFailedException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> context that contains contextual information about the source or destination.</param>
        /// <exception cref="SerializationException">The class name is null or <see cref="Exception.HResult"/> is zero (0). </exception>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null</exception>
        protected VddkApiDisconnectFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

namespace Replay.Common.VddkApi.Contracts.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    using NativeTypes;

    /// <summary>
    /// The exception that is thrown when there is an error when attempting to DiskExists operation.
    /// </summary>
    [Serializable]
    public class VddkApiDiskExistsFailedException : VddkApiOperationFailedException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiDiskExistsFailedException" /> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="path">The path.</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiDiskExistsFailedException(IVddkConnection connection, string path, Exception innerException) 
            : base(BuildMessage("DiskExists", innerException, "connection", connection, "path", path), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiDiskExistsFailedException" /> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="path">The path.</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiDiskExistsFailedException(IntPtr connection, string path, Exception innerException)
            : base(BuildMessage("DiskExists", innerException, "connection", connection, "path", path), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiDiskExistsFailedException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> context that contains contextual information about the source or destination.</param>
        /// <exception cref="SerializationException">The class name is null or <see cref="Exception.HResult"/> is zero (0). </exception>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null</exception>
        protected VddkApiDiskExistsFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

namespace Replay.Common.VddkApi.Contracts.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    using NativeTypes;

    /// <summary>
    /// The exception that is thrown when there is an error when attempting to Mount operation.
    /// </summary>
    [Serializable]
    public class VddkApiMountFailedException : VddkApiOperationFailedException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiMountFailedException" /> class.
        /// </summary>
        /// <param name="volumeHandle">The volume handle.</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiMountFailedException(IVddkVolumeHandle volumeHandle, Exception innerException) 
            : base(BuildMessage("Mount", innerException, "volumeHandle", volumeHandle), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiMountFailedException" /> class.
        /// </summary>
        /// <param name="volumeHandle">The volume handle.</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiMountFailedException(IntPtr volumeHandle, Exception innerException)
            : base(BuildMessage("Mount", innerException, "volumeHandle", volumeHandle), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiMountFailedException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> context that contains contextual information about the source or destination.</param>
        /// <exception cref="SerializationException">The class name is null or <see cref="Exception.HResult"/> is zero (0). </exception>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null</exception>
        protected VddkApiMountFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

namespace Replay.Common.VddkApi.Contracts.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    using NativeTypes;

    /// <summary>
    /// The exception that is thrown when there is an error when attempting to GetOsInfo operation.
    /// </summary>
    [Serializable]
    public class VddkApiGetOSInfoFailedException : VddkApiOperationFailedException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiGetOSInfoFailedException" /> class.
        /// </summary>
        /// <param name="diskSetHandle">The disk set handle.</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiGetOSInfoFailedException(IVddkDiskSetHandle diskSetHandle, Exception innerException)
            : base(BuildMessage("GetOsInfo", innerException, "diskSetHandle", diskSetHandle), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiGetOSInfoFailedException" /> class.
        /// </summary>
        /// <param name="diskSetHandle">The disk set handle.</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiGetOSInfoFailedException(IntPtr diskSetHandle, Exception innerException)
            : base(BuildMessage("GetOsInfo", innerException, "diskSetHandle", diskSetHandle), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiGetOSInfoFailedException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> context that contains contextual information about the source or destination.</param>
        /// <exception cref="SerializationException">The class name is null or <see cref="Exception.HResult"/> is zero (0). </exception>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null</exception>
        protected VddkApiGetOSInfoFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

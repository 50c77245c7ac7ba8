namespace Replay.Common.VddkApi.Contracts.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    using NativeTypes;

    /// <summary>
    /// The exception that is thrown when there is an error when attempting to GetVolumeInfo operation.
    /// </summary>
    [Serializable]
    public class VddkApiGetVolumeInfoFailedException : VddkApiOperationFailedException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiGetVolumeInfoFailedException" /> class.
        /// </summary>
        /// <param name="volumeHandle">The volume handle.</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiGetVolumeInfoFailedException(IVddkVolumeHandle volumeHandle, Exception innerException)
            : base(BuildMessage("GetVolumeInfo", innerException, "volumeHandle", volumeHandle), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiGetVolumeInfoFailedException" /> class.
        /// </summary>
        /// <param name="volumeHandle">The volume handle.</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiGetVolumeInfoFailedException(IntPtr volumeHandle, Exception innerException)
            : base(BuildMessage("GetVolumeInfo", innerException, "volumeHandle", volumeHandle), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiGetVolumeInfoFailedException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> context that contains contextual information about the source or destination.</param>
        /// <exception cref="SerializationException">The class name is null or <see cref="Exception.HResult"/> is zero (0). </exception>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null</exception>
        protected VddkApiGetVolumeInfoFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

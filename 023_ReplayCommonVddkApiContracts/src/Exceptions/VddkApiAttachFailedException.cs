namespace Replay.Common.VddkApi.Contracts.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    using NativeTypes;

    /// <summary>
    /// The exception that is thrown when there is an error when attempting to Attach operation.
    /// </summary>
    [Serializable]
    public class VddkApiAttachFailedException : VddkApiOperationFailedException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiAttachFailedException" /> class.
        /// </summary>
        /// <param name="parentDiskHandle">The parent disk handle.</param>
        /// <param name="childDiskHandle">The child disk handle.</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiAttachFailedException(
            IVddkDiskHandle parentDiskHandle, 
            IVddkDiskHandle childDiskHandle, 
            Exception innerException)
            : base(
                BuildMessage("Attach", innerException, "parentDiskHandle", parentDiskHandle, "childDiskHandle", childDiskHandle), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiAttachFailedException" /> class.
        /// </summary>
        /// <param name="parentDiskHandle">The parent disk handle.</param>
        /// <param name="childDiskHandle">The child disk handle.</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiAttachFailedException(
            IntPtr parentDiskHandle, 
            IntPtr childDiskHandle, 
            Exception innerException)
            : base(
                BuildMessage("Attach", innerException, "parentDiskHandle", parentDiskHandle, "childDiskHandle", childDiskHandle), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiAttachFailedException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> context that contains contextual information about the source or destination.</param>
        /// <exception cref="SerializationException">The class name is null or <see cref="Exception.HResult"/> is zero (0). </exception>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null</exception>
        protected VddkApiAttachFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

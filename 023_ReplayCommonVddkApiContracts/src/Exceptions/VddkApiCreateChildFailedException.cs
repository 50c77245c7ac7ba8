namespace Replay.Common.VddkApi.Contracts.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    using NativeTypes;

    /// <summary>
    /// The exception that is thrown when there is an error when attempting to CreateChild operation.
    /// </summary>
    [Serializable]
    public class VddkApiCreateChildFailedException : VddkApiOperationFailedException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiCreateChildFailedException" /> class.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <param name="childPath">The child path.</param>
        /// <param name="diskType">Type of the disk.</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiCreateChildFailedException(
            IVddkDiskHandle diskHandle, string childPath, 
            DiskType diskType, 
            Exception innerException)
            : base(
                BuildMessage(
                    "CreateChild", 
                    innerException, 
                    "diskHandle", diskHandle, 
                    "childPath", childPath, 
                    "diskType", diskType), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiCreateChildFailedException" /> class.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <param name="childPath">The child path.</param>
        /// <param name="diskType">Type of the disk.</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiCreateChildFailedException(
            IntPtr diskHandle, string childPath, 
            DiskType diskType, 
            Exception innerException)
            : base(
                BuildMessage(
                    "CreateChild", 
                    innerException, 
                    "diskHandle", diskHandle, 
                    "childPath", childPath, 
                    "diskType", diskType), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiCreateChildFailedException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> context that contains contextual information about the source or destination.</param>
        /// <exception cref="SerializationException">The class name is null or <see cref="Exception.HResult"/> is zero (0). </exception>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null</exception>
        protected VddkApiCreateChildFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

namespace Replay.Common.VddkApi.Contracts.Exceptions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    using NativeTypes;

    /// <summary>
    /// The exception that is thrown when there is an error when attempting to OpenDiskSet operation.
    /// </summary>
    [Serializable]
    public class VddkApiOpenDiskSetFailedException : VddkApiOperationFailedException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiOpenDiskSetFailedException" /> class.
        /// </summary>
        /// <param name="diskHandles">The disk handles.</param>
        /// <param name="openReadOnly">if set to <c>true</c> [open read only].</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiOpenDiskSetFailedException(
            ICollection<IVddkDiskHandle> diskHandles, 
            bool openReadOnly, 
            Exception innerException)
            : base(
                BuildMessage(
                    "OpenDiskSet", 
                    innerException, 
                    "diskHandles", string.Join(",", diskHandles.Select(x => x.ToString())), 
                    "openReadOnly", openReadOnly), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiOpenDiskSetFailedException" /> class.
        /// </summary>
        /// <param name="diskHandles">The disk handles.</param>
        /// <param name="openReadOnly">if set to <c>true</c> [open read only].</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiOpenDiskSetFailedException(
            ICollection<IntPtr> diskHandles, 
            bool openReadOnly, 
            Exception innerException)
            : base(
                BuildMessage(
                    "OpenDiskSet", 
                    innerException, 
                    "diskHandles", string.Join(",", diskHandles.Select(x => x.ToString())), 
                    "openReadOnly", openReadOnly), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiOpenDiskSetFailedException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> context that contains contextual information about the source or destination.</param>
        /// <exception cref="SerializationException">The class name is null or <see cref="Exception.HResult"/> is zero (0). </exception>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null</exception>
        protected VddkApiOpenDiskSetFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

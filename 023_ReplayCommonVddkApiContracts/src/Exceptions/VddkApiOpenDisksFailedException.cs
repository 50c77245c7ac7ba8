namespace Replay.Common.VddkApi.Contracts.Exceptions
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using NativeTypes;

    /// <summary>
    /// The exception that is thrown when there is an error when attempting to OpenDisks operation.
    /// </summary>
    [Serializable]
    public class VddkApiOpenDisksFailedException : VddkApiOperationFailedException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiOpenDisksFailedException" /> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="diskNames">The disk names.</param>
        /// <param name="openFlags">The open flags.</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiOpenDisksFailedException(
            IVddkConnection connection, 
            ICollection<string> diskNames, 
            OpenFlags openFlags, 
            Exception innerException)
            : base(
                BuildMessage(
                    "OpenDisks", 
                    innerException, 
                    "connection", connection, 
                    "diskNames", string.Join(",", diskNames), 
                    "openFlags", openFlags), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiOpenDisksFailedException" /> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="diskNames">The disk names.</param>
        /// <param name="openFlags">The open flags.</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiOpenDisksFailedException(
            IntPtr connection, 
            ICollection<string> diskNames, 
            OpenFlags openFlags, 
            Exception innerException)
            : base(
                BuildMessage(
                    "OpenDisks", 
                    innerException, 
                    "connection", connection, 
                    "diskNames", string.Join(",", diskNames), 
                    "openFlags", openFlags), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiOpenDisksFailedException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> context that contains contextual information about the source or destination.</param>
        /// <exception cref="SerializationException">The class name is null or <see cref="Exception.HResult"/> is zero (0). </exception>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null</exception>
        protected VddkApiOpenDisksFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

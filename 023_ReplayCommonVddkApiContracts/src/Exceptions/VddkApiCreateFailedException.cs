namespace Replay.Common.VddkApi.Contracts.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    using NativeTypes;

    /// <summary>
    /// The exception that is thrown when there is an error when attempting to Create operation.
    /// </summary>
    [Serializable]
    public class VddkApiCreateFailedException : VddkApiOperationFailedException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiCreateFailedException" /> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="path">The path.</param>
        /// <param name="createParameters">The create parameters.</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiCreateFailedException(
            IVddkConnection connection, string path, 
            CreateParameters createParameters, 
            Exception innerException)
            : base(
                BuildMessage(
                    "Create", 
                    innerException, 
                    "connection", connection, 
                    "path", path, 
                    "createParameters", createParameters), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiCreateFailedException" /> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="path">The path.</param>
        /// <param name="createParameters">The create parameters.</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiCreateFailedException(
            IntPtr connection, string path, 
            CreateParameters createParameters, 
            Exception innerException)
            : base(
                BuildMessage(
                    "Create", 
                    innerException, 
                    "connection", connection, 
                    "path", path, 
                    "createParameters", createParameters), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiCreateFailedException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> context that contains contextual information about the source or destination.</param>
        /// <exception cref="SerializationException">The class name is null or <see cref="Exception.HResult"/> is zero (0). </exception>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null</exception>
        protected VddkApiCreateFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

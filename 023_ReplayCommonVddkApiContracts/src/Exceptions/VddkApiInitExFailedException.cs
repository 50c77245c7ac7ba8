namespace Replay.Common.VddkApi.Contracts.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The exception that is thrown when there is an error when attempting to InitEx operation.
    /// </summary>
    [Serializable]
    public class VddkApiInitExFailedException : VddkApiOperationFailedException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiInitExFailedException" /> class.
        /// </summary>
        /// <param name="libDir">The directory where VDDK client exists.</param>
        /// <param name="configFilePath">The full path where the configuration file exists.</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiInitExFailedException(string libDir, string configFilePath, Exception innerException) 
            : base(BuildMessage("InitEx", innerException, "libDir", libDir, "configFilePath", configFilePath), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiInitExFailedException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> context that contains contextual information about the source or destination.</param>
        /// <exception cref="SerializationException">The class name is null or <see cref="Exception.HResult"/> is zero (0). </exception>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null</exception>
        protected VddkApiInitExFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

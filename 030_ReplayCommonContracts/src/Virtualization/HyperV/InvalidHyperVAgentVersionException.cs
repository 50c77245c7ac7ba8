namespace Replay.Common.Contracts.Virtualization.HyperV
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Thrown when HyperV server agent (Cluster or HyperV) does not match either the Host version for CoRe drivers.
    /// </summary>
    [Serializable]
    public class InvalidHyperVAgentVersionException : ReplayException
    {
        /// <summary>
        /// Initializes a new instance of the InvalidHyperVAgentVersionException class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public InvalidHyperVAgentVersionException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the InvalidHyperVAgentVersionException class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The inner exception.</param>
        public InvalidHyperVAgentVersionException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the InvalidHyperVAgentVersionException class.
        /// </summary>
        public InvalidHyperVAgentVersionException()
        {
            // we need it to user exception serialization
        }

        /// <summary>
        /// Initializes a new instance of the InvalidHyperVAgentVersionException class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"></see> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"></see> that contains contextual information about the source or destination.</param>
        protected InvalidHyperVAgentVersionException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

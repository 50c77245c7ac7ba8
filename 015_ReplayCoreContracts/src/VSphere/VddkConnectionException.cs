using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// The Serializable attribute, together with the protected serialization constructor, lets the
    /// exception be serialized and deserialized. Keep both if the class changes.
    /// </summary>
    [Serializable]
    public class VddkConnectionException : ReplayException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VddkConnectionException"/> class.
        /// </summary>
        public VddkConnectionException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkConnectionException"/> class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public VddkConnectionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkConnectionException"/> class.
        /// </summary>
        public VddkConnectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkConnectionException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected VddkConnectionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

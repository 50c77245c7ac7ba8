using System;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.Common.ErrorHandling
{
    /// <summary>
    /// Base for the fault exceptions. The serialization constructor below lets instances travel
    /// through the binary exception payload; derived types need it as well.
    /// </summary>
    [Serializable]
    public class CloudException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CloudException"/> class.
        /// </summary>
        public CloudException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CloudException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public CloudException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CloudException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public CloudException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CloudException"/> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        protected CloudException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

using System;
using System.Runtime.Serialization;

using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Exception thrown when victor is added under its own protection.
    /// </summary>
    [Serializable]
    public class SelfProtectionException : ReplayException
    {
        /// <summary>
        /// Creates a new instance of the <see cref="SelfProtectionException"/> class.
        /// </summary>
        public SelfProtectionException()
        {

        }

        /// <summary>
        /// Creates a new instance of the <see cref="SelfProtectionException"/> class with an exception message.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public SelfProtectionException(string message) : base(message)
        {

        }

        /// <summary>
        /// Creates a new instance of the <see cref="SelfProtectionException"/> class 
        /// with an exception message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="innerException">A <see cref="Exception"/>.</param>
        public SelfProtectionException(string message, Exception innerException) : base(message, innerException)
        {

        }

        /// <summary>
        /// Creates a new instance of the <see cref="SelfProtectionException"/> class.
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo"/>.</param>
        /// <param name="context">A <see cref="StreamingContext"/>.</param>
        protected SelfProtectionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
    }
}

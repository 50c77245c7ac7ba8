/*
 * Exception type derived from ReplayException that adds no state; each of its constructors only
 * forwards its arguments to the matching base constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.OperatingSystem
{
    [Serializable]
    public class InvalidHostNameException : ReplayException
    {
        public InvalidHostNameException()
        {
        }

        public InvalidHostNameException(string message)
            : base(message)
        {
        }

        public InvalidHostNameException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Restores the exception during runtime deserialization; a [Serializable] exception
        /// without this constructor cannot be deserialized.
        /// </summary>
        protected InvalidHostNameException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

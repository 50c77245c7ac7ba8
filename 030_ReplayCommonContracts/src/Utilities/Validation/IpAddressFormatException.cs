/*
 * Defines a FormatException subtype for IP address format errors, with the usual constructors
 * including the serialization constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Utilities.Validation
{
    [Serializable]
    public class IpAddressFormatException : FormatException
    {
        public IpAddressFormatException() { }

        public IpAddressFormatException(string message) : base(message) { }

        public IpAddressFormatException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Used during deserialization; it passes the stored state to the base class.
        /// </summary>
        protected IpAddressFormatException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}

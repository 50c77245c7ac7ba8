/*
 * Exception type derived from ReplayException that carries only what the base class stores; the
 * constructors forward message and inner exception to ReplayException unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Oracle.OracleExceptions
{
    [Serializable]
    public class OracleConnectionFailedException : ReplayException
    {
        public OracleConnectionFailedException()
        {
        }

        public OracleConnectionFailedException(string message)
            : base(message)
        {
        }

        public OracleConnectionFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// The runtime serializer invokes this when deserializing; without it, the [Serializable]
        /// attribute alone is not enough.
        /// </summary>
        protected OracleConnectionFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

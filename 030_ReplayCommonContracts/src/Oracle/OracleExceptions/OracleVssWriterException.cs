/*
 * Exception type derived from ReplayException that defines nothing new; its constructors forward
 * message and inner exception directly to the base class.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Oracle.OracleExceptions
{
    [Serializable]
    public class OracleVssWriterException : ReplayException
    {
        public OracleVssWriterException()
        {
        }

        public OracleVssWriterException(string message)
            : base(message)
        {
        }

        public OracleVssWriterException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Required for runtime deserialization of this [Serializable] exception.
        /// </summary>
        protected OracleVssWriterException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

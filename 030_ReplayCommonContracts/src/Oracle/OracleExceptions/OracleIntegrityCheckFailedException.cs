/*
 * Exception type derived from ReplayException, adding no members; all four constructors delegate
 * to their base counterparts without extra work.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Oracle.OracleExceptions
{
    [Serializable]
    public class OracleIntegrityCheckFailedException : ReplayException
    {
        public OracleIntegrityCheckFailedException()
        {
        }

        public OracleIntegrityCheckFailedException(string message)
            : base(message)
        {
        }

        public OracleIntegrityCheckFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Lets the runtime serializer recreate the exception from stored data; deserialization
        /// fails if this constructor is removed.
        /// </summary>
        protected OracleIntegrityCheckFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

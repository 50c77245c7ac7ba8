/*
 * Exception type derived from ReplayException with no extra state; each constructor passes its
 * arguments through to the base constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Oracle.OracleExceptions
{
    [Serializable]
    public class OracleMetadataException : ReplayException
    {
        public OracleMetadataException()
        {
        }

        public OracleMetadataException(string message)
            : base(message)
        {
        }

        public OracleMetadataException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Used by the runtime serializer to rebuild the exception when it is deserialized.
        /// </summary>
        protected OracleMetadataException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

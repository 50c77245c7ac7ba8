/*
 * Exception type derived from ReplayException with no state of its own; every constructor simply
 * hands its arguments to the base constructor of the same shape.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Oracle.OracleExceptions
{
    [Serializable]
    public class InvalidRecoveryParametersException : ReplayException
    {
        public InvalidRecoveryParametersException()
        {
        }

        public InvalidRecoveryParametersException(string message)
            : base(message)
        {
        }

        public InvalidRecoveryParametersException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Needed so the runtime serializer can reconstruct the exception from its stored data.
        /// </summary>
        protected InvalidRecoveryParametersException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

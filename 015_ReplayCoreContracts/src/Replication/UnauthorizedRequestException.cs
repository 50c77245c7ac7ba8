/*
 * Replication exception for an unauthorized request, with the standard constructor set, including
 * the protected deserialization constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    [Serializable]
    public class UnauthorizedRequestException : ReplicationException
    {
        public UnauthorizedRequestException()
        {
        }

        public UnauthorizedRequestException(string message) : base(message)
        {
        }

        public UnauthorizedRequestException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected UnauthorizedRequestException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

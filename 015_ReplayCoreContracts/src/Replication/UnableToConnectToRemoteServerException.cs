/*
 * Replication exception raised when a remote server cannot be reached, with the standard
 * constructor set, including deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    [Serializable]
    public class UnableToConnectToRemoteServerException : ReplicationException
    {
        public UnableToConnectToRemoteServerException()
        {
        }

        public UnableToConnectToRemoteServerException(string message) : base(message)
        {
        }

        public UnableToConnectToRemoteServerException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected UnableToConnectToRemoteServerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

/*
 * Base exception for replication failures; several exceptions here derive from it, so catching it
 * also catches them. The protected constructor rebuilds it from serialization data.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Replication
{
    [Serializable]
    public class ReplicationException : ReplayException
    {
        public ReplicationException()
        {
        }

        public ReplicationException(string message) : base(message)
        {
        }

        public ReplicationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected ReplicationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

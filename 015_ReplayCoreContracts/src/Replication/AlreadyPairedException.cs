/*
 * Replication exception for the already-paired case, with the standard constructor set, including
 * the protected one that rebuilds the exception from serialization data.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    [Serializable]
    public class AlreadyPairedException : ReplicationException
    {
        public AlreadyPairedException()
        {
        }

        public AlreadyPairedException(string message) : base(message)
        {
        }

        public AlreadyPairedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected AlreadyPairedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

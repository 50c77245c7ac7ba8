/*
 * Replication exception for the old-core-connected case, with the standard constructor set,
 * including the protected one that rebuilds the exception from serialization data.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    [Serializable]
    public class OldCoreConnectedException : ReplicationException
    {
        public OldCoreConnectedException()
        {
        }

        public OldCoreConnectedException(string message) : base(message)
        {
        }

        public OldCoreConnectedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected OldCoreConnectedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

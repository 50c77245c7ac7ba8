/*
 * Not-found exception for a remote master core, derived from the general not-found base instead of
 * ReplicationException; the protected constructor rebuilds it from serialization data.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Replication
{
    [Serializable]
    public class RemoteMasterCoreNotFoundException : ReplayObjectNotFoundException
    {
        public RemoteMasterCoreNotFoundException(string message) : base(message)
        {
        }

        public RemoteMasterCoreNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public RemoteMasterCoreNotFoundException()
        {
        }

        protected RemoteMasterCoreNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

/*
 * Not-found exception for a remote slave core, derived from the general not-found base instead of
 * ReplicationException; the protected constructor rebuilds it from serialization data.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Replication
{
    [Serializable]
    public class RemoteSlaveCoreNotFoundException : ReplayObjectNotFoundException
    {
        public RemoteSlaveCoreNotFoundException(string message) : base(message)
        {
        }

        public RemoteSlaveCoreNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public RemoteSlaveCoreNotFoundException()
        {
        }

        protected RemoteSlaveCoreNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

/*
 * Base exception for failed attachability checks; the database and instance variants derive from
 * it, so one catch handles both. Each constructor forwards to ReplayException, and the protected
 * one serves runtime deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Sql
{
    [Serializable]
    public class AttachabilityCheckFailedException : ReplayException
    {
        public AttachabilityCheckFailedException()
        {
        }

        public AttachabilityCheckFailedException(string message) : base(message)
        {
        }

        public AttachabilityCheckFailedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected AttachabilityCheckFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

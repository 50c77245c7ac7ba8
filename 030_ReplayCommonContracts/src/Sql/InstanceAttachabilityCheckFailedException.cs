/*
 * Narrows an attachability failure to a whole SQL instance, beside the database-level variant
 * under AttachabilityCheckFailedException, so callers can tell the two apart or catch both through
 * the base. The constructors only forward.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Sql
{
    [Serializable]
    public class InstanceAttachabilityCheckFailedException : AttachabilityCheckFailedException
    {
        public InstanceAttachabilityCheckFailedException()
        {
        }

        public InstanceAttachabilityCheckFailedException(string message) : base(message)
        {
        }

        public InstanceAttachabilityCheckFailedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected InstanceAttachabilityCheckFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

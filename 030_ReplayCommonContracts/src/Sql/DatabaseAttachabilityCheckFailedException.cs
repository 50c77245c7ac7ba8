/*
 * Narrows an attachability failure to one database; it derives from
 * AttachabilityCheckFailedException and is the base of DatabaseFileIsMissedException, so catching
 * it also catches the missing-file case. The constructors only forward.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Sql
{
    [Serializable]
    public class DatabaseAttachabilityCheckFailedException : AttachabilityCheckFailedException
    {
        public DatabaseAttachabilityCheckFailedException()
        {
        }

        public DatabaseAttachabilityCheckFailedException(string message) : base(message)
        {
        }

        public DatabaseAttachabilityCheckFailedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected DatabaseAttachabilityCheckFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

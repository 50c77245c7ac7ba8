/*
 * Exception, derived from ReplayException, for a failed restore. Its four constructors only pass
 * the message, inner exception or serialization state to the base.
 */
using Replay.Common.Contracts;
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Backup
{
    [Serializable]
    public class RestoreFailedException : ReplayException
    {
        public RestoreFailedException()
        {
        }

        public RestoreFailedException(string message)
            : base(message)
        {
        }

        public RestoreFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected RestoreFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}

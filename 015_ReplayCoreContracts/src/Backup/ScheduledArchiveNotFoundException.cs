using Replay.Common.Contracts;
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Backup
{
    /// <summary>
    /// Raised when configuration of the scheduled archive with specified
    /// id is not found 
    /// </summary>
    [Serializable]
    public class ScheduledArchiveNotFoundException : ReplayException
    {
        /// <summary>
        /// Standard exception constructors; the protected one lets the exception cross
        /// serialization boundaries.
        /// </summary>
        public ScheduledArchiveNotFoundException()
        {
        }

        public ScheduledArchiveNotFoundException(string message) : base(message)
        {
        }

        public ScheduledArchiveNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected ScheduledArchiveNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

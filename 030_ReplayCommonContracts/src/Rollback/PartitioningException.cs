using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Rollback
{
    /// <summary>
    /// Indicates a problem with guest virtual volumes creation/partitioning
    /// </summary>
    [Serializable]
    public class PartitioningException : ReplayException
    {
        public PartitioningException()
        {

        }

        /// <summary>
        /// Supplies a fixed unsupported-format message, so callers pass only the cause.
        /// </summary>
        public PartitioningException(Exception innerException)
            : base("One or more virtual volumes could not be mounted due to an unsupported disk or volume format", innerException)
        {
        }

        public PartitioningException(string message) : base(message)
        {
        }

        public PartitioningException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// This ctor is for serialiation only, THIS IS MARKED AS OBSOLETE
        /// </summary>
        [Obsolete("This ctor is for serialiation only", true)]
        protected PartitioningException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}

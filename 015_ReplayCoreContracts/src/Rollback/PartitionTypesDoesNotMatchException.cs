/*
 * Exception derived from ReplayException for a partition type mismatch, carrying only what the
 * base exception holds.
 */
namespace Replay.Core.Contracts.Rollback
{
    using System;
    using System.Runtime.Serialization;

    using Common.Contracts;

    [Serializable]
    public class PartitionTypesDoesNotMatchException : ReplayException
    {
        public PartitionTypesDoesNotMatchException()
        {
        }

        public PartitionTypesDoesNotMatchException(string message)
            : base(message)
        {
        }

        public PartitionTypesDoesNotMatchException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Forwards to the base class because no extra state has to be restored.
        /// </summary>
        protected PartitionTypesDoesNotMatchException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }    
}

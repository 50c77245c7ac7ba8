/*
 * Exception derived from ReplayException that reports a partition plan failing validation; it
 * keeps only a message and an optional inner exception.
 */
namespace Replay.Core.Contracts.Rollback
{
    using System;
    using System.Runtime.Serialization;

    using Common.Contracts;

    [Serializable]
    public class PartitionPlanValidationException : ReplayException
    {
        public PartitionPlanValidationException()
        {
        }

        public PartitionPlanValidationException(string message)
            : base(message)
        {
        }

        public PartitionPlanValidationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Nothing beyond the base data is stored, so this constructor only forwards to the base.
        /// </summary>
        protected PartitionPlanValidationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

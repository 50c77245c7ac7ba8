/*
 * Exception derived from ReplayException that separates a partition style mismatch from other
 * rollback errors; it adds no data.
 */
namespace Replay.Core.Contracts.Rollback
{
    using System;
    using System.Runtime.Serialization;

    using Common.Contracts;

    [Serializable]
    public class PartitionStylesDoNotMatchException : ReplayException
    {
        public PartitionStylesDoNotMatchException()
        {
        }

        public PartitionStylesDoNotMatchException(string message)
            : base(message)
        {
        }

        public PartitionStylesDoNotMatchException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Forwards to the base serialization constructor, since the type holds no fields of its
        /// own.
        /// </summary>
        protected PartitionStylesDoNotMatchException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

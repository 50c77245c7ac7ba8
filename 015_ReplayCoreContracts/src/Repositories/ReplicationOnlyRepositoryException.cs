/*
 * Exception derived from ReplayException with the standard four constructors, so callers can catch
 * the replication-only repository case apart from other ReplayException errors.
 */
namespace Replay.Core.Contracts.Repositories
{
    using System;
    using System.Runtime.Serialization;

    using Common.Contracts;

    [Serializable]
    public class ReplicationOnlyRepositoryException : ReplayException
    {
        public ReplicationOnlyRepositoryException()
        {
        }

        public ReplicationOnlyRepositoryException(string message)
            : base(message)
        {
        }

        public ReplicationOnlyRepositoryException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Adds no fields of its own, so restoring depends only on the base class data.
        /// </summary>
        protected ReplicationOnlyRepositoryException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }    
}

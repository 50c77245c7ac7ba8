/*
 * General rollback exception derived from ReplayException, offering the usual message and
 * inner-exception constructors.
 */
namespace Replay.Core.Contracts.Rollback
{
    using System;
    using System.Runtime.Serialization;

    using Common.Contracts;

    [Serializable]
    public class RollbackException : ReplayException
    {
        public RollbackException()
        {
        }

        public RollbackException(string message)
            : base(message)
        {
        }

        public RollbackException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization relies wholly on the base class.
        /// </summary>
        protected RollbackException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

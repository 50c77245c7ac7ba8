/*
 * Exception type derived from ReplayException with no members of its own; each constructor
 * forwards its arguments as they are to the matching base constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Oracle
{
    [Serializable]
    public class SqlPlusCommandExecutorException : ReplayException
    {
        public SqlPlusCommandExecutorException()
        {
        }

        public SqlPlusCommandExecutorException(string message)
            : base(message)
        {
        }

        public SqlPlusCommandExecutorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Called by the runtime serializer to rebuild the exception; it is needed for the
        /// [Serializable] attribute to work.
        /// </summary>
        protected SqlPlusCommandExecutorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

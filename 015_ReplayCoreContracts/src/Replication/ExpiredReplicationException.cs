using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Replication
{
    /// <summary>
    /// Exception that is generated when the replication operation can not be performed because the underlying replication object has expired
    /// </summary>
    [Serializable]
    public class ExpiredReplicationException : ReplayException
    {
        /// <summary>
        /// Construction
        /// </summary>
        public ExpiredReplicationException()
        {
        }

        /// <summary>
        /// Construction
        /// </summary>
        /// <param name="message"></param>
        public ExpiredReplicationException(string message) : base(message)
        {
        }

        /// <summary>
        /// Construction
        /// </summary>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        public ExpiredReplicationException(string message, Exception exception) : base(message, exception)
        {
        }

        /// <summary>
        /// Construction
        /// </summary>
        [Obsolete("This ctor is for serialiation only", true)]
        protected ExpiredReplicationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

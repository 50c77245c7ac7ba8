using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    /// <summary>
    /// Exception that is generated when the Replication operation can not be performed because the replication client is in Paused state
    /// </summary>
    [Serializable]
    public class PausedReplicationException : ReplicationException
    {
        /// <summary>
        /// Construction
        /// </summary>
        public PausedReplicationException()
        {
        }

        /// <summary>
        /// Construction
        /// </summary>
        /// <param name="message"></param>
        public PausedReplicationException(string message) : base(message)
        {
        }

        /// <summary>
        /// Construction
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public PausedReplicationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization ctor
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        protected PausedReplicationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

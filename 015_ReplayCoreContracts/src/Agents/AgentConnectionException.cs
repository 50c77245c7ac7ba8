using System;

using Replay.Common.Contracts;

using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Thrown when we cannot connect to the agent
    /// </summary>
    [Serializable]
    public class AgentConnectionException : ReplayException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AgentConnectionException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public AgentConnectionException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentConnectionException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public AgentConnectionException(string message, Exception innerException)
            :base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentConnectionException"/> class.
        /// </summary>
        public AgentConnectionException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentConnectionException"/> class.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The context.</param>
        protected AgentConnectionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

using System;
using System.Runtime.Serialization;

using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Thrown when the agent cannot be found
    /// </summary>
    [Serializable]
    public class AgentNotFoundException : ReplayObjectNotFoundException
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentNotFoundException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public AgentNotFoundException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentNotFoundException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public AgentNotFoundException(string message, Exception innerException)
            :base(message, innerException)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="AgentNotFoundException"/> class.
        /// </summary>
        public AgentNotFoundException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentNotFoundException"/> class.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The context.</param>
        protected AgentNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

using System;
using System.Runtime.Serialization;

using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Thrown when we cannot convert the agent
    /// </summary>
    [Serializable]
    public class AgentConversionException : ReplayException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AgentConversionException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public AgentConversionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentConversionException"/> class.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The context.</param>
        protected AgentConversionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.Resources;

using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Thrown when pairing to an agent fails
    /// </summary>
    [Serializable]
    public class AgentPairingFailedException : ReplayException
    {
        /// <summary>
        /// Instantiates new instance of <see cref="AgentPairingFailedException"/>
        /// </summary>
        /// <param name="agentUri"></param>
        /// <param name="innerException"></param>
        public AgentPairingFailedException(Uri agentUri, Exception innerException)
            : base(Replay.Localization.Base.Contracts.SafeFormatter.Format(CoreContractsLocalization.Culture, CoreContractsLocalization.ErrorOccurredPairingToAgentAtUrl, agentUri), innerException)
        {
        }

        /// <summary>
        /// Instantiates new instance of <see cref="AgentPairingFailedException"/>
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected AgentPairingFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

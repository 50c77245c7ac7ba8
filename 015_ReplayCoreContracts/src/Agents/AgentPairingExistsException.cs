using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.Resources;

using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Thrown when an agent is already paired to core.
    /// </summary>
    [Serializable]
    public class AgentPairingExistsException : ReplayException
    {
        /// <summary>
        /// Instantiates new instance of <see cref="AgentPairingExistsException"/>
        /// </summary>
        /// <param name="coreName"></param>
        /// <param name="agentName"></param>
        public AgentPairingExistsException(string coreName, string agentName)
            : base(Replay.Localization.Base.Contracts.SafeFormatter.Format(CoreContractsLocalization.Culture, CoreContractsLocalization.IsAlreadyPairedToCore, agentName, coreName))
        {
        }

        /// <summary>
        /// Instantiates new instance of <see cref="AgentPairingExistsException"/>
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected AgentPairingExistsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

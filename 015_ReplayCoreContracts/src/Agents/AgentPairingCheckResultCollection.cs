using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

using Replay.Common.Contracts.CollectionAlgorithms;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Serialized as a list whose items are named "agentPairingCheckResult". Renaming the contract
    /// or the item name breaks clients that already use them.
    /// </summary>
    [CollectionDataContract(Name = "agentPairingCheckResults", Namespace = ManagementApi.Namespace,
        ItemName = "agentPairingCheckResult")]
    public class AgentPairingCheckResultCollection : Collection<AgentPairingCheckResult>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AgentPairingCheckResultCollection"/> class.
        /// </summary>
        public AgentPairingCheckResultCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentPairingCheckResultCollection"/> class.
        /// </summary>
        /// <param name="agentPairingCheckResults">The agent pairing check results.</param>
        public AgentPairingCheckResultCollection(IEnumerable<AgentPairingCheckResult> agentPairingCheckResults)
        {
            // AddRange comes from a project extension that is not shown here, so its behaviour for
            // a null sequence is not established by this file.
            this.AddRange(agentPairingCheckResults);
        }
    }
}

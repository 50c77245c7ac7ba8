using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Replay.Common.Contracts.CollectionAlgorithms;

using Replay.Core.Contracts;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents summaries collection.
    /// </summary>
    [CollectionDataContract(Namespace = ManagementApi.Namespace, Name = "agentInfoSummaries", ItemName = "agentInfoSummary")]
    public class AgentInfoSummaryCollection : Collection<AgentInfoSummary>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AgentInfoSummaryCollection"/> class.
        /// </summary>
        public AgentInfoSummaryCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentInfoSummaryCollection"/> class.
        /// </summary>
        /// <param name="agentInfos">The agent infos.</param>
        public AgentInfoSummaryCollection(IEnumerable<AgentInfoSummary> agentInfos)
        {
            // AddRange comes from a project extension that is not shown here, so its behaviour for
            // a null sequence is not established by this file.
            this.AddRange(agentInfos);
        }
    }
}

using System.Collections.Generic;
        using System.Collections.ObjectModel;
        using System.Linq;
        using System.Runtime.Serialization;
        using System.Xml.Serialization;

        namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Info about agent.
    /// </summary>
    [CollectionDataContract(Name = "agentDetailsInfos", Namespace = ManagementApi.Namespace,
        ItemName = "agent")]
    public class AgentDetailsInfoCollection : Collection<AgentDetailsInfo>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AgentDetailsInfoCollection"/> class.
        /// </summary>
        public AgentDetailsInfoCollection()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentDetailsInfoCollection"/> class.
        /// </summary>
        /// <param name="agentDetailsInfos">The agent details infos.</param>
        public AgentDetailsInfoCollection(IEnumerable<AgentDetailsInfo> agentDetailsInfos)
            : base(agentDetailsInfos.ToList())
        {

        }
    }
}

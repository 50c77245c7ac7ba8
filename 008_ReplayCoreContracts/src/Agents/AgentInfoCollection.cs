using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionAlgorithms;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Collection of AgentInfo
    /// </summary>
    [CollectionDataContract(Name = "agents", ItemName = "agent", Namespace = ServiceNS.ManagementService)]
    public class AgentInfoCollection : Collection<AgentInfo>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentInfoCollection"/> class.
        /// </summary>
        public AgentInfoCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentInfoCollection"/> class.
        /// </summary>
        /// <param name="agentInfos">The initial Agent info records.</param>
        public AgentInfoCollection(IEnumerable<AgentInfo> agentInfos)
        {
            // Items are added one by one into this collection's own storage. Unlike a constructor
            // that takes an IList, later changes to the source sequence are not reflected here.
            this.AddRange(agentInfos);
        }

        #endregion
    }
}

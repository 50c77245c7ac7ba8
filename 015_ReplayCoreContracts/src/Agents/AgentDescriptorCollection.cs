using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Replay.Common.Contracts.CollectionAlgorithms;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Collection of agent descriptors
    /// </summary>
    [CollectionDataContract(Namespace = ManagementApi.Namespace, Name = "agents", ItemName = "agent")]
    public class AgentDescriptorCollection : Collection<AgentDescriptor>
    {
        /// <summary>
        /// Initializes new instance of <see cref="AgentDescriptorCollection"/> class
        /// </summary>
        public AgentDescriptorCollection()
        {
        }

        /// <summary>
        /// Initializes new instance of <see cref="AgentDescriptorCollection"/> class
        /// </summary>
        /// <param name="agentDescriptors">Enumerable Descriptors collection to copy from</param>
        public AgentDescriptorCollection(IEnumerable<AgentDescriptor> agentDescriptors)
        {
            // AddRange comes from a project extension that is not shown here, so its behaviour for
            // a null sequence is not established by this file.
            this.AddRange(agentDescriptors);
        }
    }
}

using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Collection of AddAgentRequest
    /// </summary>
    [CollectionDataContract(Name = "addAgentRequests", ItemName = "addAgentRequest", Namespace = ServiceNS.ManagementService)]
    public class AddAgentRequestCollection : Collection<AddAgentRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddAgentRequestCollection"/> class.
        /// </summary>
        public AddAgentRequestCollection()
        {
        }
    }
}

using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents add protected agents request
    /// </summary>
    [DataContract(Name = "addAgentsRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AddProtectedAgentsRequest
    {
        /// <summary>
        /// Starts with an empty collection, so requests built in code can add agents without a null
        /// check; a deserialized request can still carry null.
        /// </summary>
        public AddProtectedAgentsRequest()
        {
            AddAgentRequestCollection = new AddAgentRequestCollection();
        }

        /// <summary>
        /// Gets or sets agent information collection.
        /// </summary>        
        [DataMember(Name = "addAgentRequestCollection")]
        public AddAgentRequestCollection AddAgentRequestCollection { get; set; }
    }
}

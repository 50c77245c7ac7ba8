using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents add protected agents job response 
    /// </summary>
    [DataContract(Name = "addAgentsResponse", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AddAgentsResponse
    {
        // do not remove to be backward compatible, old version throw exceptions pf impossible cast we need to return error
        [DataMember(Name = "agentInfoSummaryCollection")]
        public AgentInfoSummaryCollection AgentInfoSummaryCollection { get; set; }

        /// <summary>
        /// Omitted from the wire when null, so callers unaware of the error member still read
        /// successful responses.
        /// </summary>
        [DataMember(Name = "error", EmitDefaultValue = false)]
        public WCFClientBase.ServerError Error { get; set; }
    }
}

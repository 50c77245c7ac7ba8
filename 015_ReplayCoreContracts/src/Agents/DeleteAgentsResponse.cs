using System.Runtime.Serialization;

using WCFClientBase;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents result of service call
    /// </summary>
    [DataContract(Namespace = ManagementApi.Namespace, Name = "deleteAgentsResponse")]
    public class DeleteAgentsResponse
    {
        /// <summary>
        /// Gets or sets error message
        /// </summary>
        [DataMember(Name = "error", EmitDefaultValue = false)]
        public ServerError Error { get; set; }
    }
}

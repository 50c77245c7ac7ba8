/*
 * A serializable request asking for the most recent recovery points of a set of agents.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.Agents;

    [DataContract(Name = "getMostRecentRecoveryPoints", Namespace = ReplayDataContractNamespace.Value)]
    public class GetMostRecentRecoveryPointsRequest
    {
        #region Constructors

        public GetMostRecentRecoveryPointsRequest()
        {
            // The list exists from construction and the setter is private, so callers add ids to
            // it. DataContractSerializer still fills it on deserialization without running this
            // constructor.
            AgentIds = new AgentIdsCollection();
        }

        #endregion

        #region Properties

        [DataMember(Name = "agentIds")]
        public AgentIdsCollection AgentIds { get; private set; }

        #endregion
    }
}

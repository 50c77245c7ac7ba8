/*
 * Exposes database recovery points through a web management endpoint under the
 * oracleDatabaseRecoveryPoints path. Two GET operations return summary collections, either by
 * agent alone or by repository and agent together. Two DELETE operations remove recovery points,
 * either every one for an agent or one point together with its related points. All ids arrive as
 * strings bound from the URI templates, and failures are declared as ServerError faults.
 */
using System.ComponentModel;
using Replay.ServiceHost.Contracts.Hosting;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.Oracle.OracleDatabaseRecoveryPoints;
using System.ServiceModel;
using System.ServiceModel.Web;
using WCFClientBase;

namespace Replay.Core.Contracts.Oracle.Rman.OracleDatabaseRecoveryPoints
{
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("oracleDatabaseRecoveryPoints/")]
    [Description("This interface allows working with Oracle Database recovery points. Through this interface, Oracle Database " +
    "recovery points can be retrieved or deleted")]
    public interface IOracleDatabaseRecoveryPointsManagement
    {
        /// <summary>
        /// The agentId segment of the route binds to the agentId parameter by name.
        /// </summary>
        [WebGet(
            UriTemplate = "agents/{agentId}/allOracleDatabaseRPs")]
        [Description("Gets the summary information for all Oracle database recovery points associated with the specified agent. Note that " +
            "this list can potentially be very large.")]
        [FaultContract(typeof(ServerError))]
        OracleDatabaseRecoveryPointSummaryInfoCollection GetAllOracleDatabaseRecoveryPoints(string agentId);

        /// <summary>
        /// Both the repository and the agent come from path segments, so the listing narrows to one
        /// repository instead of spanning all of them.
        /// </summary>
        [WebGet(UriTemplate = "repositories/{repositoryId}/agents/{agentId}/oracleDatabaseRPs")]
        [Description("Gets the summary information for all Oracle Database recovery points associated with the specified repository and agent. " +
            "Note that this list can potentially be very large.")]
        [FaultContract(typeof(ServerError))]
        OracleDatabaseRecoveryPointSummaryInfoCollection GetOracleDatabaseRecoveryPointsByRepository(string repositoryId, string agentId);
        
        /// <summary>
        /// Uses the DELETE verb on a path ending in /delete and returns a
        /// DeleteRecoveryPointsResponse, the same type returned by the chain delete.
        /// </summary>
        [WebInvoke(
            UriTemplate = "agents/{agentId}/oracleDatabaseRPs/delete",
            Method = "DELETE")]
        [Description("Deletes all Oracle database recovery points for specified agent.")]
        [FaultContract(typeof(ServerError))]
        DeleteRecoveryPointsResponse DeleteOracleDatabaseRecoveryPointsForAgent(string agentId);

        /// <summary>
        /// The route has no agent segment, so the recovery point id alone selects what is deleted.
        /// </summary>
        [WebInvoke(UriTemplate = "oracleDatabaseRPs/{recoveryPointId}/delete",
            Method = "DELETE")]
        [Description("Deletes specified Oracle database recovery point and all related recovery points")]
        [FaultContract(typeof(ServerError))]
        DeleteRecoveryPointsResponse DeleteOracleDatabaseRecoveryPointsChain(string recoveryPointId);
    }
}

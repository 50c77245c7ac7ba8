/*
 * Client contract for changing the agent's service-host port from an AgentPortChangeRequest, as a
 * blocking ChangePort or a Task-returning StartChangePort, plus ResetConnection.
 */
using System.Threading.Tasks;
using Replay.Common.Contracts.ServiceHost;
using WCFClientBase;

namespace Replay.Agent.Client
{
    public interface IAgentServiceHostManagementAgentClient
    {
        void ResetConnection();
        void ChangePort(AgentPortChangeRequest portChangeRequest);
        Task StartChangePort(AgentPortChangeRequest portChangeRequest);
    }
}

/*
 * Client contract for reading and replacing an agent's AgentSettings, each as a blocking call or a
 * Task, with Cached reads that take a knownETag and return a CachedResponse.
 */
using System.Threading.Tasks;
using Replay.Agent.Contracts.Settings;
using WCFClientBase;

namespace Replay.Agent.Client
{
    public interface IAgentSettingsManagementAgentClient
    {
        void ResetConnection();
        AgentSettings GetAgentSettings();
        Task<AgentSettings> StartGetAgentSettings();
        CachedResponse<AgentSettings> CachedGetAgentSettings(string knownETag);
        Task<CachedResponse<AgentSettings>> StartCachedGetAgentSettings(string knownETag);
        void SetAgentSettings(AgentSettings agentSettings);
        Task StartSetAgentSettings(AgentSettings agentSettings);
    }
}

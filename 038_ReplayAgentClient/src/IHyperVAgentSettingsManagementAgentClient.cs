/*
 * Client contract for reading and replacing HyperVAgentSettings, each as a blocking call or a
 * Task, with Cached reads that take a knownETag and return a CachedResponse.
 */
using System.Threading.Tasks;
using Replay.Agent.Contracts.HyperV.Settings;
using WCFClientBase;

namespace Replay.Agent.Client
{
    public interface IHyperVAgentSettingsManagementAgentClient
    {
        void ResetConnection();
        HyperVAgentSettings GetAgentSettings();
        Task<HyperVAgentSettings> StartGetAgentSettings();
        CachedResponse<HyperVAgentSettings> CachedGetAgentSettings(string knownETag);
        Task<CachedResponse<HyperVAgentSettings>> StartCachedGetAgentSettings(string knownETag);
        void SetAgentSettings(HyperVAgentSettings agentSettings);
        Task StartSetAgentSettings(HyperVAgentSettings agentSettings);
    }
}

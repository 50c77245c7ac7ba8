/*
 * Client contract to fetch the agent's log as a Stream and restart its service, each as a blocking
 * call or a Task.
 */
using System.Threading.Tasks;

namespace Replay.Agent.Client
{
    public interface IDiagnosticsManagementAgentClient
    {
        void ResetConnection();
        System.IO.Stream GetLog();
        Task<System.IO.Stream> StartGetLog();
        void RestartService();
        Task StartRestartService();
    }
}

/*
 * Declares per-agent log fetch and service restart calls, each as a blocking method plus a
 * Task-returning Start variant.
 */
using System.IO;
using System.Threading.Tasks;

namespace Replay.Core.Client
{
	public interface IAgentDiagnosticsManagementCoreClient
	{
		void ResetConnection();

		Stream GetLog(string agentId);

		Task<Stream> StartGetLog(string agentId);

		void RestartService(string agentId);

		Task StartRestartService(string agentId);
	}
}

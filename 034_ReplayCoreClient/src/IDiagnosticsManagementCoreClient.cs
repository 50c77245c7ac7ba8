/*
 * Client contract to fetch the log as a Stream or restart the service, blocking or via Task.
 */
using System.IO;
using System.Threading.Tasks;

namespace Replay.Core.Client
{
	public interface IDiagnosticsManagementCoreClient
	{
		void ResetConnection();
		Stream GetLog();
		Task<Stream> StartGetLog();
		void RestartService();
		Task StartRestartService();
	}
}

using System.IO;

namespace Replay.Core.Contracts.Agents
{
	/// <summary>
	/// Server-side counterpart of the management contract: GetLog writes into the stream the caller
	/// passes in.
	/// </summary>
	public interface IAgentDiagnosticsService
	{
		void GetLog(string agentId, Stream responseStream);

		/// <summary>
		/// Stops, kills, and re-starts the service.
		/// </summary>
		/// <param name="agentId">Target agent ID.</param>
		void RestartService(string agentId);
	}
}

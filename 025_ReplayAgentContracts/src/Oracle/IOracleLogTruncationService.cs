/*
 * Truncates archive logs with the given parameters, either with no instance named or for one named
 * instance, and takes its configuration as OracleSettings.
 */
namespace Replay.Agent.Contracts.Oracle
{
	using Replay.Common.Contracts.Oracle;
	using Replay.Common.Contracts.Oracle.Rman;
	using Replay.ServiceHost.Contracts.Services;

	public interface IOracleLogTruncationService : IConfigurableService<OracleSettings>
	{
		void TruncateArchiveLog(AgentOracleLogsTruncationParameters parameters);

		void TruncateArchiveLogForInstance(string instanceName, AgentOracleLogsTruncationParameters parameters);
	}
}

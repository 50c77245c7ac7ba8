/*
 * Builds a disposable Oracle interaction helper for the given connection details.
 */
namespace Replay.Agent.Contracts.Oracle
{
	using Replay.Common.Contracts.Oracle;

	public interface IAgentOracleInteractionHelperFactory
	{
		IAgentOracleInteractionHelper Create(ConnectionInfo connectionInfo);
	}
}

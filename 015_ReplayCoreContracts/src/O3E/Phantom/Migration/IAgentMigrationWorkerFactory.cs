/*
 * Builds a migration worker from saved progress, configuration, target repository, boundary date
 * and a ulong progress callback.
 */
using System;

namespace Replay.Core.Contracts.O3E.Phantom.Migration
{
	public interface IAgentMigrationWorkerFactory
	{
		IAgentMigrationWorker CreateMigrationWorker(
			AgentMigrationProgressInfo agentMigrationProgressInfo,
			MigrationConfiguration migrationConfiguration,
			IO3ERepository targetRepository,
			Action<ulong> progress,
			DateTime boundaryDate);
	}
}

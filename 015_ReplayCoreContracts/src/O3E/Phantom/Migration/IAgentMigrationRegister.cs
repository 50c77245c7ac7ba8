/*
 * Declares read access to per-agent migration progress. It offers a throwing-style read, a Try
 * read and a read of all progresses keyed by string.
 */
using System;
using System.Collections.Generic;

namespace Replay.Core.Contracts.O3E.Phantom.Migration
{
	public interface IAgentMigrationRegister
	{
		AgentMigrationProgressInfo ReadAgentMigrationProgress(Guid agentId);

		bool TryReadAgentMigrationProgress(Guid agentId, out AgentMigrationProgressInfo agentMigrationProgressInfo);

		IDictionary<string, AgentMigrationProgressInfo> ReadAgentsMigrationProgresses();
	}
}

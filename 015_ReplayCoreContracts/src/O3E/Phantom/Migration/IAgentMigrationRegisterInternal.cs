/*
 * Extends the register with write and delete operations for an agent's migration progress and
 * volume image progress.
 */
using System;

namespace Replay.Core.Contracts.O3E.Phantom.Migration
{
	public interface IAgentMigrationRegisterInternal : IAgentMigrationRegister
	{
		void WriteAgentMigrationProgress(Guid agentId, AgentMigrationProgressInfo agentMigrationProgress);

		void DeleteAgentMigrationProgress(Guid agentId);
		
		void DeleteVolumeImagesProgressInfo(Guid agentId);
	}
}

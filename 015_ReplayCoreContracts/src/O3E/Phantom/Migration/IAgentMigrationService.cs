using System;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Core.Contracts.O3E.Phantom.Migration
{
	/// <summary>
	/// Performs agent migration.
	/// </summary>
	public interface IAgentMigrationService
	{
		/// <summary>
		/// Configures Agent Migration.
		/// </summary>
		/// <param name="agentIds">Selected agent.</param>
		/// <param name="targetRepositoryId">Id of the target repository.</param>
		/// <param name="lastRecoveryPointDate">Last recovery point date.</param>
		/// <param name="asNightlyJob">If this method is called in the context of a nightly job</param>
		/// <returns>Response</returns>
		ConfigureAgentMigrationResponse ConfigureAgentMigration(GuidCollection agentIds, Guid targetRepositoryId, DateTime lastRecoveryPointDate, bool asNightlyJob);

		/// <summary>
		/// Continues Agent Migration after restart.
		/// </summary>
		/// <param name="jobId">Job identifier.</param>
		void ContinueAgentMigration(Guid jobId);
	}
}

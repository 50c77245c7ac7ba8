using System;
using System.Threading;

namespace Replay.Core.Contracts.O3E.Phantom.Migration
{
	/// <summary>
	/// Performs agent migration.
	/// </summary>
	public interface IAgentMigrationWorker : IDisposable
	{
		/// <summary>
		/// Occurs when last chain is successfully migrated.
		/// </summary>
		event EventHandler LastChainMigrated;

		/// <summary>
		/// Initializes this instance.
		/// </summary>
		void Initialize();

		/// <summary>
		/// Migrates specified agent.
		/// </summary>
		void Migrate(CancellationToken cancellationToken);

		/// <summary>
		/// Gives the total to report progress against, in the same ulong units as the progress
		/// callback.
		/// </summary>
		ulong CalculateTotalProgress();
	}
}

/*
 * Starts, cancels and reports on a rollback, raising RollbackFinished or RollbackFailed at its
 * end, and auto-partitions disks; callers dispose the service when done.
 */
namespace Replay.Agent.Contracts.Rollback
{
	using System;

	public interface IRollbackService : IDisposable
	{
		event EventHandler RollbackFinished;

		event EventHandler RollbackFailed;

		bool IsInstantRollback { get; }

		void StartRollback(StartRollbackRequest startRollbackRequest);

		RollbackStatus GetRollbackStatus();

		void CancelRollback();

		PartitionResponse AutoPartitionDisks(PartitionRequest request);
	}
}

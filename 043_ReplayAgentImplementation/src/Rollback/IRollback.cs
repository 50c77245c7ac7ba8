/*
 * Defines five rollback states and two rollback types, Normal and Instant, along with a disposable
 * rollback. The rollback is started and awaited, reports progress through an event and through
 * counts of bytes restored against the total, and exposes its task, state and failure reason.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using Replay.Agent.Contracts.Rollback;

namespace Replay.Agent.Implementation.Rollback
{
    public enum RollbackState
    {
        NotStarted,
        Running,
        Finished,
        Failed,
        Canceled
    }

    public enum RollbackType
    {
        Normal,
        Instant
    }

	public interface IRollback : IDisposable
	{
		event EventHandler Progress;

		RollbackType Type { get; }

		VolumeRollbackSpecification VolumeRollbackSpecification { get; }
		DiskRollbackSpecification DiskRollbackSpecification { get; }
		RollbackState State { get; }
		Exception FailureReason { get; }
		UInt64 TotalBytesToRestore { get; }
		UInt64 BytesRestoredSoFar { get; }
		String RestoredReplayVolume { get; }

		Task RollbackTask { get; }

		void Start();
		void Wait();
		void DismountRestoredReplayVolume();
	}
}

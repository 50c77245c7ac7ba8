/*
 * Adds a single operation that transfers data straight to the target, reporting staged progress.
 */
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.O3E.Phantom
{
	public interface IO3EVolumeSnapshotBuilderDirectToTarget : IO3EVolumeSnapshotBuilderBase
	{
		void PerformDirectToTargetTransfer(ProgressCallbackWithStage progress);
	}
}

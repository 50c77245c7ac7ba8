/*
 * Declares a disposable rollback runner that starts, cancels and awaits a rollback, raises
 * failure, finish and progress events, and reports status per volume or per disk. Its factory
 * builds it from a start request and all agent volumes.
 */
using System;
using System.ComponentModel.Composition;
using Replay.Agent.Contracts.Rollback;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Agent.Implementation.Rollback
{
	public interface IRollbackRunner : IDisposable
	{
		event EventHandler RollbackFailed;
		event EventHandler RollbackFinished;
		event EventHandler Progress;

		void Start();
		void Cancel();
		void Wait();
		Boolean IsInProgress();
		RollbackStatus GetRollbackStatus(VolumeName volume);
		RollbackStatus GetRollbackStatus(DiskName diskName);
	}

	public interface IRollbackRunnerFactory
	{
		IRollbackRunner Create(StartRollbackRequest startRollbackRequest, VolumesCollection allAgentVolumes);
	}
}

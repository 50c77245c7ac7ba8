/*
 * Executes instant volume rollbacks for a runner: every rollback is started first, the runner
 * waits for all of them, then each restored replay volume is dismounted, and a cancellation is
 * reported last by throwing.
 */
using Replay.Agent.Contracts.Drivers;
using Replay.Agent.Contracts.Rollback;
using Replay.Agent.Implementation.HyperV.FileFilterDriver;
using Replay.Common.Contracts.CoreCallback;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.TevoLib;
using Replay.Common.Contracts.Win32Api;

namespace Replay.Agent.Implementation.Rollback
{
    public class InstantRollbackRunner : RollbackRunnerBase
    {
        public InstantRollbackRunner(StartRollbackRequest startRollbackRequest, IRollbackFactory rollbackFactory, ITevoLibWrapper tevoLibWrapper, IStorageService storageService, ICommonMetadataService commonMetadataService, IDriversService driversService, ICoreCallbackConfigurationWriter coreCallbackConfigurationWriter, IWin32 win32, VolumesCollection allAgentVolumes, bool isRunningOnRecoveryConsoleInstance, IFileFilterDriverApi fileFilterDriverApi)
            : base(startRollbackRequest, rollbackFactory, tevoLibWrapper, storageService, commonMetadataService, driversService, coreCallbackConfigurationWriter, win32, allAgentVolumes, isRunningOnRecoveryConsoleInstance, fileFilterDriverApi)
        {
        }

        protected override void DoExecuteRollbacksInternal()
        {
            foreach (IRollback rollback in Rollbacks)
            {
                // For InstantRollback, Start only schedules a task and returns, so the rollbacks
                // run concurrently.
                rollback.Start();
            }

            RollbackBase.WaitAll(Rollbacks, CancellationTokenSource.Token);

            foreach (IRollback rollback in Rollbacks)
            {
                rollback.DismountRestoredReplayVolume();
            }

            // Thrown after the dismount loop, so a cancelled run still dismounts. The exception
            // carries the token that Start also gave to StartNew, so the runner task ends Canceled
            // and the failure continuation raises RollbackFailed.
            CancellationTokenSource.Token.ThrowIfCancellationRequested();
        }
    }
}

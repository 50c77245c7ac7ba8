/*
 * Chooses and builds the rollback runner for a Linux agent request. The request's volumes must be
 * all instant or all normal. The matching runner is built from the shared injected services, the
 * matching rollback factory, the caller's volume list and the recovery-console flag, which is read
 * from agent metadata on every call.
 */
using System;
using System.Linq;
using Replay.Agent.Contracts.Rollback;
using Replay.Agent.Contracts.Metadata;
using Replay.Agent.Contracts.Drivers;
using Replay.Common.Contracts.TevoLib;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.CoreCallback;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Agent.Implementation.Rollback
{
    public class RollbackRunnerFactoryLinux : IRollbackRunnerFactory
    {
        /// <summary>
        /// Passed only to NormalRollbackRunner, while _instantRollbackFactory goes only to
        /// InstantRollbackRunner. Both have the same interface type, so which one is which depends
        /// solely on constructor argument order.
        /// </summary>
        private readonly IRollbackFactory _normalRollbackFactory;
        private readonly IRollbackFactory _instantRollbackFactory;
        private readonly ITevoLibWrapper _tevoLibWrapper;
        private readonly IStorageService _storageService;
        private readonly ICommonMetadataService _commonMetadataService;
        private readonly ICoreCallbackConfigurationWriter _coreCallbackConfigurationWriter;
        private readonly IWin32 _win32;
        private readonly IDriversService _driverService;
        private readonly IAgentMetadataService _agentMetadataService;

        public RollbackRunnerFactoryLinux(
            IRollbackFactory normalRollbackFactory,
            IRollbackFactory instantRollbackFactory,
            ITevoLibWrapper tevoLibWrapper,
            IStorageService storageService,
            ICommonMetadataService commonMetadataService,
            ICoreCallbackConfigurationWriter coreCallbackConfigurationWriter,
            IDriversService driverService,
            IWin32 win32,
            IAgentMetadataService agentMetadataService)
        {
            this._normalRollbackFactory = normalRollbackFactory;
            this._coreCallbackConfigurationWriter = coreCallbackConfigurationWriter;
            this._commonMetadataService = commonMetadataService;
            this._instantRollbackFactory = instantRollbackFactory;
            this._tevoLibWrapper = tevoLibWrapper;
            this._storageService = storageService;
            this._win32 = win32;
            this._driverService = driverService;
            this._agentMetadataService = agentMetadataService;
        }

        public IRollbackRunner Create(StartRollbackRequest startRollbackRequest, VolumesCollection allAgentVolumes = null)
        {
            IRollbackRunner rollbackRunner = null;

            // Example: volumes with EnableInstant true and false set both flags, and the request
            // throws below. An empty volume list sets neither flag and reaches the final else. A
            // null Volumes list throws ArgumentNullException from Any.
            var isNormalRollbackRequired = startRollbackRequest.Volumes.Any(x => !x.EnableInstant);
            var isInstantRollbackRequired = startRollbackRequest.Volumes.Any(x => x.EnableInstant);

            if (isNormalRollbackRequired && isInstantRollbackRequired)
            {
                throw new NotSupportedException(RollbackLocalization.BothRollbackNotSupportedInSingleRequest);
            }

            // Read before the empty-request check, so the metadata service is queried even for a
            // request that then fails.
            var isRecoveryConsoleInstance = _agentMetadataService.GetCurrent(new MetadataCredentials()).IsRecoveryConsoleInstance;

            if (isNormalRollbackRequired)
            {
                // allAgentVolumes defaults to null and is passed on unchanged, and the last
                // argument is null for both runner kinds.
                rollbackRunner = new NormalRollbackRunner(startRollbackRequest, _normalRollbackFactory, _tevoLibWrapper, _storageService, _commonMetadataService, _driverService, _coreCallbackConfigurationWriter, _win32, allAgentVolumes, isRecoveryConsoleInstance, null);
            }
            else if (isInstantRollbackRequired)
            {
                rollbackRunner = new InstantRollbackRunner(startRollbackRequest, _instantRollbackFactory, _tevoLibWrapper, _storageService, _commonMetadataService, _driverService, _coreCallbackConfigurationWriter, _win32, allAgentVolumes, isRecoveryConsoleInstance, null);
            }
            else
            {
                // Reached only when the request contains no volumes at all.
                throw new InvalidOperationException(RollbackLocalization.NoVolumesToRollbackException);
            }

            return rollbackRunner;
        }
    }
}

/*
 * Creates InstantRollback objects for volume specifications and refuses disk specifications.
 * Create forwards every argument unchanged to the InstantRollback constructor, including the
 * network timeout and the file filter driver API.
 */
using System;
using System.Collections.Generic;
using System.Threading;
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
    public class InstantRollbackFactory : IRollbackFactory
    {
        /// <summary>
        /// The cancellation token passed in is the one the rollback checks in its progress
        /// callback; RollbackRunnerBase passes its own source's token here, so the runner's Cancel
        /// reaches each created rollback.
        /// </summary>
        public IRollback Create(VolumeRollbackSpecification volumeRollbackSpecification,
            ITevoLibWrapper tevoLibWrapper, IStorageService storageService,
            ICoreCallbackConfigurationWriter coreCallbackConfigurationWriter,
            ICommonMetadataService commonMetadataService,
            IDriversService driversService,
            IWin32 win32, IEnumerable<Volume> allAgentVolumes,
            uint replayEngineIpv4Address, uint replayEnginePort, string securityProvider,
            string domain, string userName, string password, CancellationToken cancellationToken, TimeSpan networkTimeout, IFileFilterDriverApi fileFilterDriverApi)
        {
            return new InstantRollback(volumeRollbackSpecification, tevoLibWrapper, storageService, coreCallbackConfigurationWriter, commonMetadataService,
                driversService, win32, allAgentVolumes, replayEngineIpv4Address, replayEnginePort, securityProvider,
                domain, userName, password, cancellationToken, networkTimeout, fileFilterDriverApi);
        }

        /// <summary>
        /// Disk rollback is not available in instant mode.
        /// RollbackRunnerBase.DoCreateRollbacksInternal catches this exception for each disk and
        /// logs it, so with this factory every disk in a request is skipped while its volumes still
        /// proceed.
        /// </summary>
        public IRollback CreateDiskRollback(DiskRollbackSpecification diskRollbackSpecification,
            ITevoLibWrapper tevoLibWrapper, IStorageService storageService,
            ICoreCallbackConfigurationWriter coreCallbackConfigurationWriter,
            ICommonMetadataService commonMetadataService,
            IDriversService driversService,
            IWin32 win32, IEnumerable<Volume> allAgentVolumes,
            uint replayEngineIpv4Address, uint replayEnginePort, string securityProvider,
            string domain, string userName, string password, bool isRunningOnRecoveryConsoleInstance, CancellationToken cancellationToken, TimeSpan networkTimeout)
        {
            throw new NotSupportedException();
        }
    }
}

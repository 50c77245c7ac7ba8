/*
 * Creates rollback jobs for either a volume or a whole disk. Each job receives the storage,
 * metadata, driver and Win32 services it works with, the replay engine address and port,
 * credentials, a cancellation token and a network timeout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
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
    public interface IRollbackFactory
    {
        /// <summary>
        /// The engine's IPv4 address and port arrive as UInt32 values, and only this volume variant
        /// also receives the file filter driver API.
        /// </summary>
        IRollback Create(VolumeRollbackSpecification volumeRollbackSpecification, ITevoLibWrapper tevoLibWrapper, IStorageService storageService, 
			ICoreCallbackConfigurationWriter coreCallbackConfigurationWriter, ICommonMetadataService commonMetadataService, 
			IDriversService driversService, IWin32 win32, IEnumerable<Volume> allAgentVolumes, UInt32 replayEngineIpv4Address,
            UInt32 replayEnginePort, String securityProvider, String domain, String userName, String password, 
			CancellationToken cancellationToken, TimeSpan networkTimeout, IFileFilterDriverApi fileFilterDriverApi);

        /// <summary>
        /// Differs from Create by taking a disk specification and a flag for running on a recovery
        /// console instance, and it receives no file filter driver API.
        /// </summary>
        IRollback CreateDiskRollback(DiskRollbackSpecification diskRollbackSpecification, ITevoLibWrapper tevoLibWrapper, IStorageService storageService,
			ICoreCallbackConfigurationWriter coreCallbackConfigurationWriter, ICommonMetadataService commonMetadataService, IDriversService driversService, 
			IWin32 win32, IEnumerable<Volume> allAgentVolumes, UInt32 replayEngineIpv4Address, UInt32 replayEnginePort, 
			String securityProvider, String domain, String userName, String password, Boolean isRunningOnRecoveryConsoleInstance, 
			CancellationToken cancellationToken, TimeSpan networkTimeout);
    }
}

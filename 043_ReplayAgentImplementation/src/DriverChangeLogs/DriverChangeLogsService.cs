/*
 * Sends per-volume change-log requests from the agent to the driver layer. Enabling and disabling
 * open the named volume through the drivers service with the storage metadata, call one operation,
 * then dispose the handle. Enumeration and deletion never reach the driver and only write a trace
 * entry.
 */
using System.Collections.Generic;
using Replay.Agent.Contracts.Drivers;
using Replay.Agent.Contracts.DriverChangeLogs;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Logging;

namespace Replay.Agent.Implementation.DriverChangeLogs
{
    public class DriverChangeLogsService : IDriverChangeLogsService
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private readonly IDriversService _driversService;
        private readonly IStorageMetadata _storageMetadata;

        public DriverChangeLogsService(IDriversService driversService, IStorageMetadata storageMetadata)
        {
            _driversService = driversService;
            _storageMetadata = storageMetadata;
        }

        public void EnableVolumeLogging(VolumeName volumeName)
        {
            _logger.Trace( "Enabling volume logging for '{0}'", volumeName );
            // The using block disposes the opened volume even when Enable throws, so each call
            // holds the handle for just that one operation.
            using ( var volume = _driversService.OpenVolume( volumeName, _storageMetadata ) )
            {
                volume.Enable();
            }
        }

        public void DisableVolumeLogging(VolumeName volumeName)
        {
            _logger.Trace( "Disabling volume logging for '{0}'", volumeName );
            using ( var volume = _driversService.OpenVolume( volumeName, _storageMetadata ) )
            {
                volume.Disable();
            }
        }

        public IEnumerable<DriverChangeLogFile> EnumerateDriverChangeLogs(VolumeName volumeName)
        {
            _logger.Trace( "Returning empty changelog file list for volume '{0}'.", volumeName );
            // A new empty list is returned on every call, so callers always see zero change-log
            // files for any volume.
            return new List<DriverChangeLogFile>();
        }

        public void DeleteDriverChangeLogFile(VolumeName volumeName, string changeLogFile)
        {
            _logger.Trace( "Call to delete '{0}' for volume '{1}'.  This is a no-op for linux", changeLogFile, volumeName );
        }
    }
}

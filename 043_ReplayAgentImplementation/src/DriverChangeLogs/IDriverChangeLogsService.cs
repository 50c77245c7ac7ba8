/*
 * Controls driver change logging per volume: turning it on or off, listing the volume's change log
 * files, and deleting one named file.
 */
using System;
using System.Collections.Generic;
using Replay.Agent.Contracts.DriverChangeLogs;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Agent.Implementation.DriverChangeLogs
{
	public interface IDriverChangeLogsService
	{
		void EnableVolumeLogging(VolumeName volumeName);
		void DisableVolumeLogging(VolumeName volumeName);
		IEnumerable<DriverChangeLogFile> EnumerateDriverChangeLogs(VolumeName volumeName);
		void DeleteDriverChangeLogFile(VolumeName volumeName, String changeLogFile);
	}
}
